/*
 * Runs a computer shark that wanders between random points in the XY plane, turning toward each,
 * and grows by the same score rule as the player. Start tags it "AI" and loads level 1 data; each
 * LateUpdate moves and then rotates it, and fish call EatFish on contact.
 */
using UnityEngine;

public class SharkAI : MonoBehaviour {

    [HideInInspector]
    public SharkVo cureVo;

    [HideInInspector]
    public Animator animator;

    private Vector3 targetPos;
    private int allscore;
    private float turnspeed=6;
	void Start () {
        gameObject.tag="AI";
        cureVo=Singleton<GameManger>.instance.GetSharkDataByID(1);
        animator=gameObject.GetComponent<Animator>();
    }
    void playerUpdate()
    {
        transform.localScale=new Vector3(0.17f*cureVo.size/100,0.17f*cureVo.size/100,0.17f*cureVo.size/100);
    }
    public void EatFish(FishVo vo)
    {
        allscore+=vo.score;
        if (allscore>cureVo.nextlevelscore){
            cureVo=Singleton<GameManger>.instance.GetSharkDataByID(cureVo.id+1);
            // Only the scale follows a level change here.
            playerUpdate();
        }
    }
    void Rotating()
    {
        Vector3 targetDir = targetPos - transform.localPosition;
        // On arrival the direction is zero, which LookRotation cannot use.
        if (targetDir.magnitude==0) return;
        Quaternion targetRotation = Quaternion.LookRotation(targetDir);
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * turnspeed);
    }
    public void moveTo()
    {
        // Units per frame: speed 500 at 0.02 seconds per frame moves 0.1 units.
        float speed=cureVo.speed*Time.deltaTime/100;
        // A new target is drawn only within 0.01 on both x and y; targetPos starts at zero, so the
        // shark first heads to the local origin.
        if (Mathf.Abs(targetPos.x-transform.localPosition.x)<0.01f){
            if (Mathf.Abs(targetPos.y-transform.localPosition.y)<0.01f){
                // Integer Random.Range excludes the maximum, giving whole-number x from -50 to 49
                // and y from -30 to 29.
                targetPos=new Vector3(Random.Range(-50,50),Random.Range(-30,30),0);
            }
        }
        transform.localPosition=Vector3.MoveTowards(transform.localPosition,targetPos,speed);
    }
    private void LateUpdate()
    {
        moveTo();
        Rotating();
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<ItemBase>()!=null){
            animator.Play("tunshi",0);
        }
        else
        {
            return;
        }
        
    }
}
