/*
 * Pooled coin that, while the player is alive, is collected within 2 units horizontally, notifying
 * the HUD and returning to the pool. It also returns once the player is more than playerGap
 * waypoints past its wp. While the magnet is on, coins within 8 units glide toward Player.mag.
 */
using System;
using UnityEngine; 


[Serializable]
public class Coin : PoolObject
{
	public int wp;
	public HUD hud;
	Vector3 dist;
	float sqr;
	float collectDist = 1.25f;
	Vector3 relativePlayerPos;
	
	
	public virtual void Awake () {
		tf = transform;
		go = gameObject;
	}
	
	public virtual void Start () {
		
	}
	
	public virtual void ResetObject () {
		
	}
	
	public virtual void Update () {
		
		if(PowerUp.magOn)
		if(relativePlayerPos.magnitude < 8)
			tf.position = Vector3.MoveTowards(tf.position, Player.mag.position, Player.vel.z * 1.25f * Time.deltaTime);
	}
	
	public virtual void FixedUpdate () {
		if(!Player.dead){
			relativePlayerPos = transform.InverseTransformPoint( new Vector3(Player.tf.position.x, transform.position.y, Player.tf.position.z) );
			
			if(Player.curWP - Player.playerGap > wp) pool.BackToPool(this);
			if(relativePlayerPos.magnitude < 2){
				collected = true;
				hud.GotCoin();
				pool.BackToPool(this);
			}
		}
	}
}
