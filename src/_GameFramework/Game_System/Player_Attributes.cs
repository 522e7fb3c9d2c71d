using UnityEngine;

/*
    Player_Attributes contains all of the information to manage the player ship.
    Only one of these is instantiated in the game and it's stored in the Game_Manager.
    All effects associated with the player are chained back to the Player_Attributes and from there
    branch out to their respective controllers.
    
    Player_Movement: Pulls settings from Player_Attributes and buffs the players ship
    
    Player_Firing: Depending on what settings are enabled, the Player_Firing script reads from the
    Player_Attributes script to fire the correct type of projectile using the correct settings.
    
    Player_Effects: Players can activate effects that can be viewed in Player_Effects that do not impact
    the game-play. 
*/

public class Player_Attributes : MonoBehaviour {

    /// <summary>
    /// This is the speed returned to movement code until it is changed with SetMovementSpeed.
    /// </summary>
    float movement_speed = 30.0f;
    /// <summary>
    /// Player_Firing uses this as the delay between shots: nextShot = time + fire rate.
    /// </summary>
    float fire_rate;

    float tempFireRate;

    /// <summary>
    /// Values 0–3 select single, dual, tri or quad fire in Player_Firing. Any other value fires
    /// nothing.
    /// </summary>
    int projectile_setting;

    /// <summary>
    /// Player_Firing reads this on every shot, so a change applies from the next shot.
    /// </summary>
    Color projectileTint;

    bool isInvincible;

    // Getters

public int GetProjectileSetting () { return projectile_setting; }
public float GetMovementSpeed () { return movement_speed; }

/// <summary>
/// While the temporary rate is above 0 it overrides the base rate. Setting it to 0 or below
/// restores the base rate.
/// </summary>
public float GetFireRate () {
    if ( tempFireRate > 0f ) { return tempFireRate; }
    return fire_rate; 
}

public Color GetProjectileTint () { return projectileTint; }


    // Setters
public void SetMovementSpeed ( float movement_speed ) { this.movement_speed = movement_speed; }
public void SetFireRate ( float fire_rate ) { this.fire_rate = fire_rate; }
public void SetProjectileSetting (int setting) { projectile_setting = setting; }
public void SetProjectileTint (Color thisColor) { projectileTint = thisColor; }

public void SetTempFireRate ( float thisFireRate ) { tempFireRate = thisFireRate; }

public bool IsInvincible () { return isInvincible; }
/// <summary>
/// While this is set, Player_Collision ignores every trigger.
/// </summary>
public void SetInvincible ( bool thisBool ) { isInvincible = thisBool; }

}
