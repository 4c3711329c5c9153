/*
 * Runs one power-up pickup: GetPup picks a kind and shows its model, FixedUpdate collects it once
 * the player is in range, and the matching Got method applies it. Health and coin act at once.
 * Magnet and multiplier set static flags that a one-second repeating tick clears after a duration
 * set by upgrade level 2. ResetPUP stops all ticks, hides every overlay and clears both flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PowerUp : MonoBehaviour
{
    // Power up objects
    public GameObject[] pups;
    public Material bubbleMat;
    public Material pupMat;
    /// <summary>
    /// Index of the current kind, set by GetPup and read by FixedUpdate: 0 health, 1 magnet, 2
    /// multiplier, 3 coin; it also indexes pups.
    /// </summary>
    private int num;
    
    public bool inUse;
    public int wp;
    public bool collected;
    
    // Transform
    public Transform tf;
    
    // Health bar
    public Transform healthBar;
    
    private Vector3 relativePlayerPos;
    
    // Magnet
    public static bool magOn;
    private int magTimer;
    private int magTime = 15;
    public TweenColor magColorTween;
    public GameObject overlayMag;
    
    // Multiplier
    public static bool multOn;
    private int multTimer;
    private int multTime = 15;
    public TweenAlpha multColorTween;
    public GameObject overlayMult;

    // Coin
    public TweenAlpha coinColorTween;
    public GameObject overlayCoin;
    
    // Repair
    public TweenAlpha repairColorTween;
    public GameObject overlayRepair;
    
    public void Awake ()
    {
        tf = transform;
    }
    
    public void Start ()
    {
        // Rest overlays
        overlayMag.SetActive (false);
        overlayMult.SetActive (false);
        overlayCoin.SetActive (false);
        overlayRepair.SetActive (false);
        
        // Reset general
        ResetPUP ();
    }
    
    public void ResetPUP ()
    {
        tf.position = Vector3.zero;
        ResetPups ();
        
        // Turn off overlays
        CancelInvoke ();
        // The CancelInvoke above takes no argument, so it stops both the MagnetOn and MultOn ticks
        // and no timer can end an effect after a reset.
        overlayMag.SetActive (false);
        overlayMult.SetActive (false);
        overlayCoin.SetActive (false);
        overlayRepair.SetActive (false);
        
        // Turn off booleans
        magOn = false;
        multOn = false;
    }
    
    public void GetPup ()
    {
        // Durations in seconds are 5 plus the level of upgrade 2, for example 8 at level 3, and
        // they are read at each tick.
        magTime = 5 + (1 * PlayerData.curUpgrade[2]);
        multTime = 5 + (1 * PlayerData.curUpgrade[2]);
    
        ResetPups ();
        
        // With Map.showHealth set, only health (0) spawns; otherwise Random.Range with int bounds
        // picks 0 to 3, since the upper bound is excluded.
        if (Map.showHealth)
        {
            num = 0;
        }
        else
        {
            num = Random.Range (0, 4);
        }
        
        pups[num].SetActive (true);
        
        bubbleMat.SetTextureOffset ("_MainTex", new Vector2 (num, 2));
        // Shifts the pickup texture by a quarter per kind; for example num 2 gives an x offset of
        // 0.5.
        pupMat.SetTextureOffset ("_MainTex", new Vector2 (num * 0.25f, 0.25f));
    }

    public void ResetPups ()
    {
        for (int c = 0; c < pups.Length; c++)
        {        
            pups[c].SetActive (false);
        }
    }
    
    public void FixedUpdate ()
    {
        if (!Player.dead)
        {
            // Uses the player's x and z at this object's own height, so height is ignored; the
            // point is in local space, so this object's scale affects the 3-unit range.
            relativePlayerPos = transform.InverseTransformPoint (new Vector3 (Player.tf.position.x, transform.position.y, Player.tf.position.z));
        
            if (relativePlayerPos.magnitude < 3)
            {   
                collected = true;

                tf.position = new Vector3 (0, 0, 0);
                
                if (num == 0)
                {
                    GotHealth ();
                }
                else if (num == 1)
                {
                    GotMagnet ();
                }
                else if (num == 2)
                {
                    GotMult ();
                }
                else if (num == 3)
                {
                    GotCoin ();
                }
            }
        }
    }
    
    public void GotHealth ()
    {
        overlayRepair.SetActive (true);
        repairColorTween.ResetToBeginning ();
        repairColorTween.PlayForward ();
        
        Audio.sfx.gotPup.Play ();      
        
        // Lowers the bar's y scale by 0.5 plus 0.1 per level of upgrade 2, for example 0.7 at
        // level 2; a result at or below zero is set to 0.
        float _new = healthBar.localScale.y - (0.5f + (0.1f * PlayerData.curUpgrade[2]));
        healthBar.localScale = new Vector3 (healthBar.localScale.x, _new, healthBar.localScale.z);
        
        if (healthBar.localScale.y <= 0)
        {
            _new = 0;
            healthBar.localScale = new Vector3 (healthBar.localScale.x, _new, healthBar.localScale.z);
        }
    }
    
    public void GotMagnet ()
    {
        magOn = true;
    
        Audio.sfx.whoosh.Play ();    

        overlayMag.SetActive (true);
        
        magTimer = 0;
        
        magColorTween.ResetToBeginning ();
        magColorTween.PlayForward ();
        
        // Ticks once a second after a one second delay; MagnetOn counts to magTime. A magnet
        // picked up while one is on restarts the ticks.
        CancelInvoke ("MagnetOn");
        InvokeRepeating ("MagnetOn", 1, 1);
    }
    
    public void MagnetOn ()
    {
        magTimer ++;
        
        // The first tick comes one second after pickup, so with magTime 8 the magnet ends eight
        // seconds in.
        if (magTimer >= magTime)
        {
            StartCoroutine (MagnetOff ());
        }
    }
    
    public IEnumerator MagnetOff ()
    {
        // The flag is cleared before the 1-second reverse tween; a magnet picked up during that
        // wait sets magOn again and keeps the overlay shown.
        magOn = false;
        
        CancelInvoke ("MagnetOn");
                
        magColorTween.PlayReverse ();
        yield return new WaitForSeconds (1);
        
        if (!magOn)
        {
            overlayMag.SetActive (false);
        }
    }
    
    public void GotMult ()
    {
        multOn = true;
    
        Audio.sfx.gotPup3.Play ();    

        overlayMult.SetActive (true);
        multTimer = 0;
        
        multColorTween.ResetToBeginning ();
        multColorTween.PlayForward ();

        CancelInvoke ("MultOn");
        InvokeRepeating ("MultOn", 1, 1);
    }
    
    public void MultOn ()
    {
        multTimer ++;
        
        if (multTimer >= multTime)
        {
            StartCoroutine (MultOff ());
        }
    }
    
    public IEnumerator MultOff ()
    {
        multOn = false;
        
        CancelInvoke ("MultOn");
        
        multColorTween.PlayReverse ();
        yield return new WaitForSeconds (1);
        
        // Same check as MagnetOff: a multiplier picked up during the wait keeps its overlay shown.
        if (!multOn)
        {
            overlayMult.SetActive (false);
        }
    }
    
    public void GotCoin ()
    {
        Audio.sfx.ching.Play ();
        overlayCoin.SetActive (true);
        Director.dir.hud.GotCoinPUP ();

        coinColorTween.ResetToBeginning ();
        coinColorTween.PlayForward ();
    }
}
