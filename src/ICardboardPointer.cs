using UnityEngine;

/// A Pointer represents a way for the user to interact with the reticle in virtual space.
public interface ICardboardPointer {
  /// Reticle has gazed a gameobject by raycast.
  void OnGazeEnabled();

  /// Reticle has exited a gameobject by raycast.
  void OnGazeDisabled();

  /// Gaze on start with a gameobject.
  void OnGazeStart(Camera camera, GameObject targetObject, Vector3 intersectionPosition);

  /// Gaze on stay with a gameobject.
  void OnGazeStay(Camera camera, GameObject targetObject, Vector3 intersectionPosition);

  /// Gaze on exit with a gameobject.
  void OnGazeExit(Camera camera, GameObject targetObject);

  /// Gaze trigger start.
  void OnGazeTriggerStart(Camera camera);

  /// Gaze trigger end.
  void OnGazeTriggerEnd(Camera camera);
}
