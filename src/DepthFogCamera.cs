/*
 * Shows or hides this object whenever a MoveCameraState event arrives, using the event's bool; the
 * handler is removed on destroy.
 */
using UnityEngine;

public class DepthFogCamera : MonoBehaviour {
	Camera camera;
	void Start () {
		camera = GetComponent<Camera>();
		EventSys.Instance.AddHander(EEventType.MoveCameraState, (eventId, p1, p2) => { HandleMoveCamera((bool)p1);});
	}

	private void HandleMoveCamera(bool isMoveCameraAnim) {
		if (camera != null) {
            NGUITools.SetActive(gameObject, isMoveCameraAnim);
		}
	}

	private void OnDestroy() {
		EventSys.Instance.RemoveHander(this);
	}
}
