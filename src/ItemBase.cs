/*
 * Moves a fish out and back along an editor-set path and removes it when a shark of high enough
 * level touches it. Awake loads the fish's table data by id, builds the out-and-back waypoint
 * array and scales the object; Start hands that array to iTween as a looping linear move. On
 * contact with a player or AI shark whose level reaches guardingrange, the collider is switched
 * off, the shark's EatFish gets the fish data, and the parent object is destroyed 0.2 seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemBase : MonoBehaviour{

    [HideInInspector]
    public FishVo cureVo;
    [Header("路径")]
    public Transform[] path;


    private Vector3[] lastPath;
    [Header("配置表里面的id")]
    public int id=1;
    [Header("是否主动逃跑")]
    public bool runaway=true;


    private void Awake()
    {
        cureVo=Singleton<GameManger>.instance.GetFishDataByID(id);
        if (path.Length>1){
            transform.position=path[0].position;
            // The array holds the path and then the path reversed, so A,B,C becomes A,B,C,C,B,A
            // and a loop swims back instead of jumping to the start.
            lastPath=new Vector3[path.Length*2];
            for(int i=0;i<path.Length;i++){
                lastPath[i]=path[i].position;
                lastPath[path.Length*2-1-i]=path[i].position;
            }
        }
        // Size is stored times 100, so a size of 150 gives a scale of 1.5.
        transform.localScale=new Vector3(cureVo.size/100f,cureVo.size/100f,cureVo.size/100f);
    }

    private void Start()
    {
        if(path.Length>1){
            tween();
        }    
    }
    void OnDrawGizmos()
    {
        iTween.DrawPath(path);
    }
    /****** 移动********/
    void tween()
    {
        // Loop time is path length over speed in units per second; a length of 20 with speed 400
        // gives 4 units per second and 5 seconds per loop.
        iTween.MoveTo(gameObject,iTween.Hash("path",lastPath,"time",iTween.PathLength(lastPath)/(cureVo.speed/100f),"orienttopath",true,"easetype","linear","looptype","loop"));
    }
    /****** 碰撞检测是否被吃了********/
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.GetComponent<PlayerSharkManger>()!=null){
            //是主角的话
            PlayerSharkManger pcv=other.transform.GetComponent<PlayerSharkManger>();
            if(pcv.cureVo.level>=cureVo.guardingrange){
                //“吃”掉了
                StartCoroutine(DieHandler());
                // Switching the collider off at once stops new contacts while the fish waits for
                // destruction.
                GetComponent<BoxCollider>().enabled=false;
                pcv.EatFish(cureVo);
            }
        }
        if(other.transform.GetComponent<SharkAI>()!=null){
            //是AI的话
            SharkAI pcv=other.transform.GetComponent<SharkAI>();
            if(pcv.cureVo.level>=cureVo.guardingrange){
                StartCoroutine(DieHandler());
                GetComponent<BoxCollider>().enabled=false;
                pcv.EatFish(cureVo);
            }
        }
    }
    IEnumerator DieHandler(){
        yield return new WaitForSeconds(0.2f);
        // The parent is destroyed, so this component must sit on a child object.
        GameObject.Destroy(transform.parent.gameObject);
    }
}
