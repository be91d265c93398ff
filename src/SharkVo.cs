public class SharkVo {

    /// <summary>
    /// Levelling loads id+1, so ids must run in order with no gaps.
    /// </summary>
    public int id;
    /// <summary>
    /// 等级
    /// </summary>
    public int level;
    /// <summary>
    /// 大小
    /// </summary>
    public int size;
    /// <summary>
    /// 下一个级别需要的分数
    /// </summary>
    public int nextlevelscore;
    /// <summary>
    /// 移动速度（乘以100）
    /// </summary>
    public int speed;
    /// <summary>
    /// 跟随摄像机高度（乘以100）
    /// </summary>
    public int cameraheight;
    /// <summary>
    /// 分数
    /// </summary>
    public int score;
}
