using UnityEngine;

/*
    Player_Effects is the master controller for effects activated by the user, though most
    stats are applied via the Player_Attributes script. Because of this, the Player_Effects script
    has little impact on the player movement or game-play and is used mostly for effects.
*/

public class Player_Effects : MonoBehaviour {
    public Generic_Particle_System furyParticleSys;
    
    
    public void ActivateFury ( bool thisBool ) {

        // The particle object is activated before emitting starts. Turning fury off calls
        // DisableNow without deactivating the object.
        if ( thisBool ) {
            furyParticleSys.gameObject.SetActive( thisBool );
            furyParticleSys.BeginEmitting( transform );
        } 
        
        else {

            furyParticleSys.DisableNow();        
        }
    }
    
    public void ActivateRapidFire ( float time ) {
        
    }

}
