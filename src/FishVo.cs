public class FishVo {

    /// <summary>
    /// Key looked up by ItemBase's id.
    /// </summary>
    public int id;
    /// <summary>
    /// 移动速度（乘以100）
    /// </summary>
    public int speed;
    /// <summary>
    /// 分数
    /// </summary>
    public int score;
    /// <summary>
    /// 该鱼的等级
    /// </summary>
    public int level;
    /// <summary>
    /// 吃掉该鱼所需的鲨鱼等级
    /// </summary>
    public int guardingrange;
    /// <summary>
    /// 鱼的大小
    /// </summary>
    public int size;
}
