/*
 * Samples two spline paths into waypoint tracks at start, then places coins and a power-up a short
 * way ahead on one randomly chosen track. Start fills the static wayPoints1 and wayPoints2 arrays
 * (wayPoints aliases track 1) and destroys the splines, so it must run before any UpdateCoins.
 * Callers advance lastWP and call UpdateCoins. Coins come from coinPool, and ClearAllCoins and
 * ClearCoins release the pool and the power-up.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Map : MonoBehaviour {

	public AICar_Script car1;
	public AICar_Script car2;

	public Spline trackPath1;
	public Spline trackPath2;
	
	public GameObject wayPoint;
	
	public Transform wayPointContainer1;
	public Transform wayPointContainer2;
	
	[System.NonSerialized]
	public static Transform[] wayPoints;
	
	[System.NonSerialized]
	public static Transform[] wayPoints1;
	
	[System.NonSerialized]
	public static Transform[] wayPoints2;
	
	public int lastWP = 0;
	public bool looping = false;

	public LayerMask mask;

	public ObjectPool coinPool;
	public PowerUp pup;

	private int wpSpace = 6;
	private float trackLength;
	private RaycastHit hit;

	private Coin[] curCoins;
	private Coin newCoin;
	private int totalCoins;
	private int activeCoins;
	
	private float randPath;

	private int i;
	private int j;
	private int k;

	[System.NonSerialized]
	public static bool showHealth = false;

	public virtual void  Start () {
		// trackLength comes from path 1 only and sizes both waypoint arrays.
		trackLength = trackPath1.Length;
		
		BuildWayPoints(trackPath1, 1);
		BuildWayPoints(trackPath2, 2);
		Destroy(trackPath1.gameObject);
		Destroy(trackPath2.gameObject);

		// curCoins is sized to the pool total, so each pooled coin can take a slot.
		curCoins = new Coin[coinPool.total];


	}

	public virtual void  ResetMap () {
		ClearAllCoins();
		showHealth = false;
		totalCoins = 0;
		activeCoins = 0;

		lastWP = 0;
		looping = false;
		// A reset places two batches, starting at waypoints 5 and 15.
		lastWP = 5;
		UpdateCoins();
		lastWP = 15;
		UpdateCoins();

	}

	public virtual void  ClearAllCoins () {
		pup.inUse = false;
		coinPool.ResetPool();

	}

	public virtual void  ClearCoins () {
		// Frees the power-up once it is more than playerGap behind Player.curWP or more than 100
		// waypoints ahead of it.
		if (Player.curWP - Player.playerGap > pup.wp || pup.wp > Player.curWP + 100) {
			pup.inUse = false;
		}
	}

	public virtual void  ResetLoop () {
		looping = false;
		lastWP = 0;
	}

	public virtual void  UpdateCoins () {
		// Wraps back to the start 8 waypoints before the end. Coins can reach lastWP+6 and the
		// power-up lastWP+8.
		if (lastWP >= wayPoints.Length - 8) {
			lastWP = 0;
			looping = true;
		}


		// There is one roll per batch, so a whole batch lies on a single track: 0.5 or more picks
		// track 1.
		randPath = UnityEngine.Random.value;

		for (j = 0; j < UnityEngine.Random.Range(4, 8); j++) {
			// A null from the pool skips that coin.
			newCoin = (Coin)coinPool.GetFromPool();
			if (newCoin != null) {
				newCoin.id = totalCoins;

				if (randPath >= 0.5f) {
					newCoin.tf.position = wayPoints1[lastWP + j].position;
					newCoin.wp = lastWP + j;
					SetPUP(1);
				} else {
					newCoin.tf.position = wayPoints2[lastWP + j].position;
					newCoin.wp = lastWP + j;
					SetPUP(2);
				}

				Vector3 coinPos = newCoin.tf.position;
				coinPos.y += 1;
				newCoin.tf.position = coinPos;


				// Each placed coin takes the first empty slot in curCoins. If no slot is free, the
				// coin is still placed but not recorded.
				for (k = 0; k < curCoins.Length; k++) {
					if (curCoins[k] == null) {
						curCoins[k] = newCoin;
						activeCoins++;
						break;
					}
				}
			}
		}


	}

	/// <summary>
	/// Called for every coin but acts only while the power-up is free. It then goes 8 waypoints
	/// past lastWP on the same track as the coins.
	/// </summary>
	public virtual void  SetPUP (int _num) {
		if (!pup.inUse) {
			if (_num == 1)
				pup.tf.position = wayPoints1[lastWP + 8].position;
			else
				pup.tf.position = wayPoints2[lastWP + 8].position;

			Vector3 pupPos = pup.tf.position;
			pupPos.y += 1.15f;
			pup.tf.position = pupPos;

			pup.wp = lastWP + 8;
			pup.inUse = true;

			// With showHealth set, the power-up appears with a 1 in 2 chance. Otherwise the chance
			// is 1 in (7 minus upgrade slot 1), so level 2 gives 1 in 5. showHealth flips each
			// time. A power-up not shown is parked at the world origin but stays marked in use.
			if (showHealth) {
				if (UnityEngine.Random.Range(0, 2) == 0)
					pup.GetPup();
				else
					pup.tf.position = Vector3.zero;
				showHealth = false;

			}else {
				if (UnityEngine.Random.Range(0, 7 - PlayerData.curUpgrade[1]) == 0)
						pup.GetPup();
				else
					pup.tf.position = Vector3.zero;

				showHealth = true;
			}
		}
	}

	public virtual void  BuildWayPoints (Spline _trackPath, int _pathNum) {
		// With wpSpace 6 a 600-unit track gets 100 slots, and the loop fills them all.
		Transform[] _lwp = new Transform[(int)(trackLength / wpSpace)];

		int index;
		for (index = 0; index < _lwp.Length; index++) {
			GameObject newWP = (GameObject)Instantiate(wayPoint);
			// This reduces to index * wpSpace / trackLength, the fraction along the spline. For
			// example, index 50 with wpSpace 6 and length 600 gives 0.5.
			float temp = (trackLength - index * wpSpace - trackLength) / -trackLength;
			newWP.transform.position = _trackPath.GetPositionOnSpline(temp);
			newWP.transform.rotation = _trackPath.GetOrientationOnSpline(temp);


			// Each waypoint drops onto mask geometry within 1000 units below it. With no hit, it
			// keeps the spline height.
			if (Physics.Raycast(newWP.transform.position, Vector3.down, out hit, 1000, mask)) {
				Vector3 wpPos = newWP.transform.position;
				wpPos.y = hit.point.y;
				newWP.transform.position = wpPos;
			}

			if (_pathNum == 1) {
				newWP.name = "WP" + index;
				newWP.transform.parent = wayPointContainer1;
				_lwp[index] = newWP.transform;
			} else {
				newWP.name = "WP" + index;
				newWP.transform.parent = wayPointContainer2;
				_lwp[index] = newWP.transform;
			}
		}

		// Each waypoint faces the next one, and the last faces the first, closing the loop.
		for (int i = 0; i < _lwp.Length; i++) {
			if (i == _lwp.Length - 1)
				_lwp[i].LookAt(_lwp[0]);
			else
				_lwp[i].LookAt(_lwp[i + 1]);
		}

		// Only path 1 becomes wayPoints, whose length UpdateCoins uses for wrapping.
		if (_pathNum == 1) {
			wayPoints1 = _lwp;
			wayPoints = _lwp;
		} else
			wayPoints2 = _lwp;
	}

}
