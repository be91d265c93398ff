/*
 * Drives the player shark, whose level data sets its scale, joystick speeds and camera follow
 * offset, while eaten fish add score that can raise its level. Init loads level 1, Start finds the
 * joystick by the "Joystick" tag and applies the data, and each physics step turns the shark
 * toward the input direction.
 */
using UnityEngine;

public class PlayerSharkManger : MonoSingleton<PlayerSharkManger> {

    [HideInInspector]
    public SharkVo cureVo;

    [HideInInspector]
    public Animator animator;

    private float hor;
    private float ver;
    private float turnspeed=6;
    private ETCJoystick joystick;
    private int allscore;
    protected override void Init()
    {
        cureVo=Singleton<GameManger>.instance.GetSharkDataByID(1);
    }
	void Start () {
        animator=gameObject.GetComponent<Animator>();
        joystick=GameObject.FindGameObjectWithTag("Joystick").GetComponent<ETCJoystick>();
        playerUpdate();
    }
    void playerUpdate()
    {
        // A size of 200 gives a scale of 0.17 times 2, which is 0.34.
        transform.localScale=new Vector3(0.17f*cureVo.size/100,0.17f*cureVo.size/100,0.17f*cureVo.size/100);
        joystick.axisX.speed=-cureVo.speed/100f;
        joystick.axisY.speed=cureVo.speed/100f;
        joystick.followOffset=new Vector3(0,1,cureVo.cameraheight/100f);
    }
    public void EatFish(FishVo vo)
    {
        allscore+=vo.score;
        // The score must pass the threshold strictly: with nextlevelscore 100, a total of 100
        // stays and 101 levels up; the next row is fetched by id plus one and the total is not
        // reset.
        if (allscore>cureVo.nextlevelscore){
            cureVo=Singleton<GameManger>.instance.GetSharkDataByID(cureVo.id+1);
            playerUpdate();
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<ItemBase>()!=null){
            animator.Play("tunshi",0);
        }    
    }
    void Rotating(float hor, float ver)
    {
        //朝向
        Vector3 targetDir = new Vector3(-hor,ver, 0.0f);
        Quaternion targetRotation = Quaternion.LookRotation(targetDir);
        // Each step moves only part of the way to the target, so turning is smooth.
        transform.localRotation = Quaternion.Lerp(transform.localRotation, targetRotation, Time.fixedDeltaTime * turnspeed);
    }
    private void FixedUpdate()
    {
        hor=ETCInput.GetAxis("Horizontal");
        ver=ETCInput.GetAxis("Vertical");
        // With no input the shark keeps its last heading, and LookRotation never gets a zero
        // vector.
        if(hor!=0||ver!=0){
            Rotating(hor,ver);
        }
    }
}
