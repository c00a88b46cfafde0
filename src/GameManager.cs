/// <summary>
/// Keeps the selected bike, player and steering values in statics, so they survive a scene load
/// (playerManager.selected sets them, carMovement reads the steering).
/// </summary>
public class GameManager {

public static int mybikeIndex;
public static int myplayerIndex;
public static float steerA;
public static float diffSA;

}//c
