// Stands in for the studio's utility library: the feedback mail opens as a mailto link.
using UnityEngine;

public static class AGameUtils {
	public static void SendFeedbackMail () {
		Application.OpenURL ("mailto:?subject=Feedback");
	}
}
