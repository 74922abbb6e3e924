using UnityEngine;

/// <summary>
/// Links the results screen opens: the game's store page and a feedback mail to the studio.
/// </summary>
public class AGameUtils
{
	public static string RateUsURL = "market://details?id=com.example.parking";
	public static string FeedbackMailURL = "mailto:support@example.com?subject=Parking%20feedback";

	public static void rateUsLink ()
	{
		Application.OpenURL (RateUsURL);
	}

	public static void SendFeedbackMail ()
	{
		Application.OpenURL (FeedbackMailURL);
	}
}
