/*
 * Handles the player ship being hit and its death sequence. A trigger contact with an enemy ship,
 * matched by its own tag or its parent's, or with an enemy projectile, starts destroyProcess
 * unless the ship is invincible or already destroyed. destroyProcess frees vertical movement and
 * tweens the ship forward and down. Update then spins the ship each frame until its height is 1 or
 * less, where the final explosion plays once and the music pitch is reset. After a further 1.5
 * seconds the game is set over and the ship is destroyed.
 */
using UnityEngine;
using System.Collections;

/*
    Player_Collision is the main collision controller for the player. Any hits
    are connected back to the Player_Collision to carry out
*/

public class Player_Collision : MonoBehaviour {

    public GameObject ExplosionParticlePrefab;
    public GameObject FinalExplosionPrefab;
    
    bool isDestroyed;
    Vector3 fallDirection;
    float spinSpeed = 350f;
    Transform thisTransform;
    GameTime gameTime;

    public AudioClip initialExplosion;
    public AudioClip explosionSound;
    public AudioClip shipExplosion;

    Game_Manager gameManager;
    Player_Attributes playerAttributes;

    bool stopEmissions;    

    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
        gameTime = gameManager.GetGameTime();
        playerAttributes = gameManager.GetPlayerAttributes();
        thisTransform = transform;
    }

    void Update () {
        if ( isDestroyed ) {
            SpinAndDrop();
        }

        if ( isDestroyed ) {
            if ( transform.position.y <= 1f ) {
                // CallExplosion sets stopEmissions, so the explosion, the pitch reset and the
                // destruct coroutine run on the first low frame only.
                if ( stopEmissions ) { return; }
                CallExplosion();
                ResetMusicPitch();
                StartCoroutine( WaitAndDestruct() );
            }
        }
    }

    void OnTriggerEnter ( Collider thisCollider) {

        if(playerAttributes.IsInvincible()) { return; }

        if(isDestroyed) { return; }

        if ( WillUtils.GetParentTransform( thisCollider.gameObject.transform ).tag == "EnemyShip" || thisCollider.gameObject.tag == "EnemyShip"){
            destroyProcess();
        }

        if ( thisCollider.gameObject.tag =="EnemyProjectile") {
            //Call Self Destruct
            thisCollider.gameObject.GetComponent<Projectile>().CollisionEvent( thisCollider.transform );
            destroyProcess();
        }
    }

    void CallExplosion () {

        GameObject newExplosion = Instantiate ( FinalExplosionPrefab ) as GameObject;
        Generic_Particle_System genericPartSys = newExplosion.GetComponent<Generic_Particle_System>();
        genericPartSys.EmitOnce( transform.position, 5f, true);
        stopEmissions = true;

        audio.PlayOneShot (shipExplosion);
    }

    IEnumerator WaitAndDestruct () {
        yield return new WaitForSeconds( 1.5f );
        gameManager.SetGameOver ( true );
        Destroy( gameObject );

    }

    void SpinAndDrop () {
        // Each axis turns by 350 degrees per unit of GameTime's player delta time.
        thisTransform.Rotate ( new Vector3 ( 1f, 1f, 1f ) * gameTime.GetPlayerDeltaTime () * spinSpeed);
    }

    void destroyProcess () {
        isDestroyed = true;

        gameObject.GetComponent<Player_Movement>().SetDestroyed ( true );
        // Clearing only the FreezePositionY bit lets the rigidbody move vertically for the fall
        // while keeping its other constraints.
        rigidbody.constraints &= ~RigidbodyConstraints.FreezePositionY;

        GameObject newParticleSystem = Instantiate( ExplosionParticlePrefab ) as GameObject;

        newParticleSystem.particleEmitter.enabled = true;
        audio.PlayOneShot(initialExplosion, 0.35f);

        Ray ray = WillUtils.DrawRayFromTransform( thisTransform, Vector3.forward );
        Vector3 tempVector = ray.GetPoint( 15f );
        // The target is the ray's point 15 units out, lowered by 15, so the two-second tween
        // carries the ship downward toward the height check in Update.
        Vector3 endPosition = new Vector3 ( tempVector.x, tempVector.y - 15f, tempVector.z );
        iTween.MoveTo ( thisTransform.gameObject, endPosition, 2f );
    }
    
    void ResetMusicPitch () {
        Music_Player musicplayer = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<Music_Player>();
        if ( musicplayer.audio.pitch != 1f ) {
            musicplayer.TweenPitch( 1f, 1f );
        }
    }

}
