/*
 * Fires player projectiles from the firing axes or, when they don't fire, the mouse button, gated
 * by isEnabled and by a nextShot time on the game clock. Each path turns its input into a target
 * on the ship's horizontal plane, GetProjectileOrigin places the shot 1.5 units from the ship
 * towards it, and FireProjectile picks a spread from the attributes' projectile setting. Each
 * spread method takes objects from the master pool's projectile pool, places and activates them,
 * moves nextShot ahead by the fire rate and reports the count to the game manager. An optional
 * muzzle flash shows for 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
    Player_Firing fires the player projectile, but depending on game settings,
    the projectile itself will have completely different attributes.
    Settings are applied in four states:
    
    0 - Default Gun Settings
    1 - Dual Gun
    2 - Tri Gun
    3 - Quad Gun
    
    The default setting fires a single projectile while dual fires two default projectiles
    side by side. Tri and Quad add projectiles to the arrangement.
    
    Player_Firing also catpures mouse input, to converts the mouse vector into a vector that the player
    ship can move towards. It accomplishes this by creating a plane at the same Y position as the player
    ship and then the mouse screen position is determined by that placed, and not the general camera
    origin.
*/

public class Player_Firing : MonoBehaviour {

    Transform playerTransform;
    Camera mainCamera;
    Generic_Pool projectilePool;
    Master_Object_Pool masterPool;

    public GameObject muzzleFlash;

    Game_Manager gameManager;
    GameTime gameTime;
    Transform muzzleTransform;
    
    public AudioClip firingSound;
    float fireVolume = 0.2f;
    
    /// <summary>
    /// Game-clock time before which no new shot fires; it is shared by both input paths.
    /// </summary>
    float nextShot;
    Player_Attributes attributes;

    /// <summary>
    /// This yellow start value lasts only until the first shot, since FireProjectile copies the
    /// attributes' tint over it whenever the two differ.
    /// </summary>
    Color projectileTint = new Color ( 1f, 1f, 0f );

    /// <summary>
    /// Stays false until EnableFiring(true) is called, so firing is off by default.
    /// </summary>
    bool isEnabled;

    public bool isFiringEffect = true;

    public Texture2D cursorTexture;
    


    void Start () {
        // The hotspot at pixel (16,16) of the cursor texture is the point where clicks register.
        Cursor.SetCursor ( cursorTexture, new Vector2 ( 16f, 16f ), CursorMode.Auto );
        playerTransform = transform;
        masterPool = GameObject.FindGameObjectWithTag("MasterObjectPool").GetComponent<Master_Object_Pool>();
        projectilePool = masterPool.GetProjectilePool();
        
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Game_Manager>();
        gameTime = gameManager.GetGameTime();
        attributes = gameManager.GetPlayerAttributes();
        muzzleTransform = muzzleFlash.transform;
    }

    void Update () {

        // The pause check comes first, so neither path fires while paused.
        if ( gameTime.IsPaused () ) { return; }

        if ( !isEnabled ) { return; }

        // The mouse is tried only when the axes didn't fire this frame; an axis held during
        // cooldown returns false, but the mouse path then meets the same nextShot gate.
        if( !FireFromAxis() ) {
            FireFromMouse();
        }
    }
    
    bool FireFromAxis () {

        bool isFired = false;
        float x = 0f;
        float y = 0f;
        float z = 0f;

        // The vertical firing axis maps to world z and the horizontal one to x; y stays 0, so the
        // aim is flat.
        if ( cInput.GetAxis("VerticalFiring") != 0f ) {
            z = cInput.GetAxis("VerticalFiring");
            isFired = true;
        }

        if ( cInput.GetAxis("HorizontalFiring") != 0f ) {
            x = cInput.GetAxis("HorizontalFiring");
            isFired = true;
        }


        // Example: horizontal 1 and vertical 0 give a target one unit to the ship's +x and a
        // rotation facing +x. At least one axis is nonzero here, so LookRotation never gets a zero
        // vector.
        if ( isFired && gameTime.GetTime () >= nextShot ) {

            float checkFireRate = attributes.GetFireRate();

            audio.pitch = Random.Range ( 0.95f, 1.05f );
            audio.PlayOneShot(firingSound, fireVolume );

            // The y of 0 is replaced by the ship's height in GetProjectileOrigin.
            Vector3 newPosition = new Vector3( playerTransform.position.x + x, y, playerTransform.position.z + z );

            Vector3 newFireVector = GetProjectileOrigin ( newPosition );

            Quaternion newQuat = Quaternion.LookRotation ( new Vector3 ( x, y, z) );

            FireProjectile ( newFireVector, newQuat );

            if ( isFiringEffect ) {
            StartCoroutine( ShowProjectileFlash ( newFireVector, newQuat ) );
            }

            // The spread methods already set nextShot from the same fire rate, so this sets it to
            // the same value again.
            nextShot = gameTime.GetTime () + checkFireRate;
            return true;
        }

        return false;

    }

    bool FireFromMouse () {

        bool isFired = false;

        // Returning here means the code below only runs while the button is held.
        if ( !cInput.GetButton("Mouse Fire") ) {
            return false;
        }

        if ( cInput.GetButton("Mouse Fire") ) {
            isFired = true;
        }

        if ( isFired && gameTime.GetTime () >= nextShot ) {

            // The target is where the cursor's ray meets the horizontal plane at the ship's
            // height.
            Vector3 tempVector = ScreenPointToPlayerPlane( Input.mousePosition );

            audio.pitch = Random.Range ( 0.95f, 1.05f );
            audio.PlayOneShot(firingSound, fireVolume );

            Vector3 newFireVector = GetProjectileOrigin( tempVector );

            // The target shares the ship's y, so this rotation has no pitch.
            Quaternion newQuat = Quaternion.LookRotation ( tempVector - playerTransform.position );

            FireProjectile ( newFireVector, newQuat );

            if ( isFiringEffect ) {
            StartCoroutine( ShowProjectileFlash ( newFireVector, newQuat ) );
            }

            return true;
        }

        return false;
    }

    Vector3 GetProjectileOrigin(Vector3 targetVector) {
        // The target is flattened to the ship's height, so the shot origin lies in the ship's
        // horizontal plane.
        Vector3 tempVector = new Vector3( targetVector.x, playerTransform.position.y, targetVector.z );
        Ray fireRay = WillUtils.DrawNormalizedRay(playerTransform.position, tempVector);
        // Unity rays keep a unit direction, so this point is 1.5 units along the ray; with a ray
        // from a ship at (0,0,0) toward (10,0,0) it is (1.5,0,0).
        Vector3 newFireVector = fireRay.GetPoint(1.5f);       


        return newFireVector;
    }

    Vector3 ScreenPointToPlayerPlane ( Vector3 screenPoint) {
        // The plane has an up normal and passes through the ship's height, so the cursor ray is
        // read at the ship's level rather than from the camera origin.
        Plane plane = new Plane( Vector3.up, Vector3.up * playerTransform.position.y );
        Ray ray = mainCamera.ScreenPointToRay (screenPoint);

        Vector3 worldPoint = PlaneRayIntersection ( plane, ray );

        return worldPoint;
    }

    Vector3 PlaneRayIntersection ( Plane thisPlane, Ray thisRay ) {
        float dist;
        // The point comes from the distance Raycast writes out, which is positive when the cursor
        // ray meets the plane ahead of the camera.
        thisPlane.Raycast(thisRay, out dist);
        return thisRay.GetPoint(dist);
    }

    void FireProjectile( Vector3 firePosition, Quaternion thisQuaternion ) {


        // First check projectile setting to find out which one to fire.
        int projectileSetting = attributes.GetProjectileSetting();

        Color checkTint = attributes.GetProjectileTint();

        // If tint has been changed since last update we'll apply the changes
        if ( !projectileTint.Equals ( checkTint ) ) {
            projectileTint = checkTint;
        }


        // Setting 0 fires one projectile, 1 two, 2 three and 3 four; any other value matches no
        // case and fires nothing.
        switch ( projectileSetting ) {
        case 0:
            FireDefault ( firePosition, thisQuaternion );
            break;

        case 1:
            FireDual ( firePosition, thisQuaternion );
            break;

        case 2:
            FireTri ( firePosition, thisQuaternion );
            break;

        case 3:
            FireQuad ( firePosition, thisQuaternion );
            break;
        }

    }

void FireDefault ( Vector3 firePosition, Quaternion thisQuaternion ) {
      
        GameObject thisProj = projectilePool.requestObject();
        // Each pooled projectile is reset and tinted before it is placed and activated.
        thisProj.GetComponent<Default_Projectile>().ResetStartPosition();
        thisProj.GetComponent<Default_Projectile>().SetTint ( projectileTint );
        thisProj.transform.position = firePosition;
        thisProj.transform.rotation = thisQuaternion;
        thisProj.SetActive( true );

        float checkFireRate = attributes.GetFireRate();
    
        nextShot = gameTime.GetTime () + checkFireRate;

        gameManager.AddFired ( 1 );
    }

    void FireDual ( Vector3 firePosition, Quaternion thisQuaternion ) {

        GameObject thisProj0 = projectilePool.requestObject();
        GameObject thisProj1 = projectilePool.requestObject();

        thisProj0.GetComponent<Default_Projectile>().SetTint ( projectileTint );
        thisProj1.GetComponent<Default_Projectile>().SetTint ( projectileTint );

        thisProj0.GetComponent<Default_Projectile>().ResetStartPosition();
        thisProj1.GetComponent<Default_Projectile>().ResetStartPosition();

        thisProj0.transform.position = firePosition;
        thisProj0.transform.rotation = thisQuaternion;

        // Translate in Space.Self moves the first projectile 1.25 units along its own left axis,
        // unaffected by scale.
        thisProj0.transform.Translate ( new Vector3 ( -1.25f, 0f, 0f ), Space.Self );

        // The second projectile sits at local (10,0,0) of the first after that shift;
        // TransformPoint applies the first one's scale, so the world gap is 10 units only at unit
        // scale.
        Vector3 newVector = thisProj0.transform.TransformPoint ( 10f, 0f, 0f );

        thisProj1.transform.position = newVector;
        thisProj1.transform.rotation = thisQuaternion;

        thisProj0.SetActive(true);
        thisProj1.SetActive(true);

        float checkFireRate = attributes.GetFireRate();

        nextShot = gameTime.GetTime () + checkFireRate;

        gameManager.AddFired ( 2 );

    }


    void FireTri ( Vector3 firePosition, Quaternion thisQuaternion ) {

        GameObject thisProj0 = projectilePool.requestObject();
        GameObject thisProj1 = projectilePool.requestObject();
        GameObject thisProj2 = projectilePool.requestObject();

        thisProj0.GetComponent<Default_Projectile>().SetTint ( projectileTint );
        thisProj1.GetComponent<Default_Projectile>().SetTint ( projectileTint );
        thisProj2.GetComponent<Default_Projectile>().SetTint ( projectileTint );

        thisProj0.GetComponent<Default_Projectile>().ResetStartPosition();
        thisProj1.GetComponent<Default_Projectile>().ResetStartPosition();
        thisProj2.GetComponent<Default_Projectile>().ResetStartPosition();

        thisProj0.transform.position = firePosition;
        thisProj0.transform.rotation = thisQuaternion;

        // The side projectiles sit 2 units to each side and 2 back in the centre projectile's
        // frame, each turned 10 degrees outward (the down axis turns left, the up axis turns
        // right).
        Vector3 newVectorLeft = thisProj0.transform.TransformPoint ( -2f, 0f, -2f );

        thisProj1.transform.position = newVectorLeft;
        thisProj1.transform.rotation = thisQuaternion;
        thisProj1.transform.Rotate ( Vector3.down * 10f, Space.Self );

        Vector3 newVectorRight = thisProj0.transform.TransformPoint ( 2f, 0f, -2f );

        thisProj2.transform.position = newVectorRight;
        thisProj2.transform.rotation = thisQuaternion;
        thisProj2.transform.Rotate ( Vector3.up * 10f, Space.Self );

        thisProj0.SetActive(true);
        thisProj1.SetActive(true);
        thisProj2.SetActive(true);

        float checkFireRate = attributes.GetFireRate();

        nextShot = gameTime.GetTime () + checkFireRate;
        gameManager.AddFired ( 3 );

    }

    void FireQuad ( Vector3 firePosition, Quaternion thisQuaternion ) {

        GameObject thisProj0 = projectilePool.requestObject();
        GameObject thisProj1 = projectilePool.requestObject();
        GameObject thisProj2 = projectilePool.requestObject();
        GameObject thisProj3 = projectilePool.requestObject();

        thisProj0.GetComponent<Default_Projectile>().SetTint ( projectileTint );
        thisProj1.GetComponent<Default_Projectile>().SetTint ( projectileTint );
        thisProj2.GetComponent<Default_Projectile>().SetTint ( projectileTint );
        thisProj3.GetComponent<Default_Projectile>().SetTint ( projectileTint );

        thisProj0.GetComponent<Default_Projectile>().ResetStartPosition();
        thisProj1.GetComponent<Default_Projectile>().ResetStartPosition();
        thisProj2.GetComponent<Default_Projectile>().ResetStartPosition();
        thisProj3.GetComponent<Default_Projectile>().ResetStartPosition();

        thisProj0.transform.position = firePosition;
        thisProj0.transform.rotation = thisQuaternion;
        // The first projectile turns 5 degrees left, and the second and third are placed in this
        // rotated frame, so their offsets follow that turn.
        thisProj0.transform.Rotate ( Vector3.down * 5f, Space.Self );
        thisProj0.transform.Translate ( new Vector3 ( -0f, 0f, 0f ), Space.Self );

        Vector3 newVectorleft = thisProj0.transform.TransformPoint ( 3f, 0f, 0f );

        thisProj1.transform.position = newVectorleft;
        thisProj1.transform.rotation = thisQuaternion;
        thisProj1.transform.Rotate ( Vector3.up * 5f, Space.Self );

        Vector3 newVectorleftbottom = thisProj0.transform.TransformPoint ( -2f, 0f, -2f );

        thisProj2.transform.position = newVectorleftbottom;
        thisProj2.transform.rotation = thisQuaternion;
        thisProj2.transform.Rotate ( Vector3.down * 10f, Space.Self );

        // The fourth projectile is placed from the second one's frame, which is turned 5 degrees
        // right, mirroring the third's offset from the first.
        Vector3 newVectorrightbottom = thisProj1.transform.TransformPoint ( 2f, 0f, -2f );
        thisProj3.transform.position = newVectorrightbottom;
        thisProj3.transform.rotation = thisQuaternion;
        thisProj3.transform.Rotate ( Vector3.up * 10f, Space.Self );

        thisProj0.SetActive(true);
        thisProj1.SetActive(true);
        thisProj2.SetActive(true);
        thisProj3.SetActive(true);

        float checkFireRate = attributes.GetFireRate();

        nextShot = gameTime.GetTime () + checkFireRate;
        gameManager.AddFired ( 4 );

    }
    
    public void EnableFiring ( bool boolean ) {
        isEnabled = boolean;
    }

    IEnumerator ShowProjectileFlash ( Vector3 thisVector, Quaternion thisRotation ) {

        // A single flash object is moved to each shot, so a later shot within 0.1 seconds moves it
        // and an earlier coroutine can switch it off early.
        muzzleTransform.position = thisVector;
        muzzleTransform.rotation = thisRotation;
        muzzleFlash.SetActive( true );
        yield return new WaitForSeconds( 0.1f );
        muzzleFlash.SetActive( false );
    }

        
}
