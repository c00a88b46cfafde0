using UnityEngine;

/// <summary>
/// Adds the points gained each frame to the wheelie score (road4 reads it, road4Exit resets it)
/// and to the car-turn score, until end_the_game finalises them.
/// </summary>
public class GameScore : MonoBehaviour {

public int points;
public int scoreWtemp;
public int scoreWcarTurn;
int countedPoints;
bool ended;

	void  Update (){
		if ( ended ) {
			return;
		}//if
		scoreWtemp += points - countedPoints;
		scoreWcarTurn += points - countedPoints;
		countedPoints = points;
	}//fun
	
	public void  end_the_game (){
		Update();
		ended = true;
		Debug.Log("final points: " + points);
	}//fun
}//c
