using UnityEngine;


/// <summary>
/// Static fields persist across scene loads and start at zero, false or null until a script sets
/// them.
/// </summary>
public static class GameVariables
{
    public static int Score; // score
    public static int HiScore; // Hi-Score
    public static int Lives; // lives
    public static float metal; // resource
    
    public static bool isPlayerAlive; // bool for death and play
    
    public static float Health; // health of ship
   /// <summary>
   /// A one-shot flag: set by a ship purchase, cleared by the ship that destroys itself in
   /// response.
   /// </summary>
   public static bool isUpgradePending; // bool for upgrades
   
   public static Transform PlayersCurPos; // saves the players location for upgrades  
   public static GameObject PlayerGO; // the current player object
    
}
