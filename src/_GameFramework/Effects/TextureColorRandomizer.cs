/*
 * Every cycleTime seconds (0.05 by default) sets the renderer's material colour to a random RGB,
 * each channel drawn from its own min–max range; nextCycleTime starts at 0, so the first frame
 * already picks a colour.
 */
using UnityEngine;

public class TextureColorRandomizer : MonoBehaviour {

    public float minRed;
    public float maxRed;

    public float minGreen;
    public float maxGreen;

    public float minBlue;
    public float maxBlue;

    float nextCycleTime;

    public float cycleTime = 0.05f;

    void Start () {

    }

     void OnApplicationQuit () {
         gameObject.renderer.material.color = Color.white;
     }

    void Update () {
        if ( nextCycleTime < Time.time ) {

            float randomRed = Random.Range ( minRed , maxRed );
            float randomGreen = Random.Range ( minGreen , maxGreen );
            float randomBlue = Random.Range ( minBlue , maxBlue );
            gameObject.renderer.material.color = new Color ( randomRed , randomGreen , randomBlue );

            nextCycleTime = Time.time + cycleTime;
        }
    }

}
