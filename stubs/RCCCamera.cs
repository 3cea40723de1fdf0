// A plain stand-in for the camera package that CameraSwitch was written for: the fields it sets,
// and no camera drawing.
using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
	public bool useOrbitCamera;
}

public class RCCCameraOrbit : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float yMinLimit;
}
