using UnityEngine;

/// <summary>
/// Sits on the player's vehicle and counts what it runs into: cars, bikes, pedestrians and buses for
/// the HUD counters and the level objectives, and level 5's target.
/// </summary>
public class VehicleHitCounter : MonoBehaviour
{
	void OnCollisionEnter (Collision collision)
	{
		switch (collision.gameObject.tag) {
		case "Car":
			Constants.NumberOfCarsHit++;
			break;
		case "Bike":
			Constants.NumberOfBikesHit++;
			break;
		case "Padestrian":
			Constants.NumberOfPadestriansHit++;
			break;
		case "Bus":
			Constants.NumberOfBusesHit++;
			break;
		case "Target":
			Constants.ObjectiveLevel5Achieved = true;
			break;
		}
	}
}
