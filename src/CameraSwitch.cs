using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour {

	//this script manages the camera movement for the machines and the UI for the buttons.
	public GameObject Camera; //the main camera that is used for the game
	public Transform Target; //the target that will be found in the RCCCameraOrbit section in the inspector.

	public RCCCamManager cam; //'RCCCamManager' is the camera component that holds information on what is going on in the scene. 
	public Image CameraButton; //this is the image component that will switch the icon on the UI button.
	/// <summary>
	/// Needs at least two sprites: index 0 is shown while orbiting is off, index 1 while it is on.
	/// </summary>
	public Sprite[] CamImg; //image array that will have the image of the move object on the 'CameraButton' component;

	bool active; //checks if the camera on/off is on or off. 
	float yMinLimit; //the orbit's lower pitch limit as the scene sets it, for the machines other than the forklift.
	void Start () 
	{
		// Start replaces any Camera, Target and cam set in the Inspector. The main camera must
		// carry both RCCCamManager and RCCCameraOrbit.
		Camera = GameObject.FindGameObjectWithTag("MainCamera"); //finds the object that is tagged MainCamera. 

		// The orbit centres on the machine this script sits on.
		Target = gameObject.transform; //target for the camera to zoom it and face it. 

		cam = Camera.GetComponent<RCCCamManager>(); //get the 'RCCCamManager' component from the Main Camera.
		yMinLimit = Camera.GetComponent<RCCCameraOrbit>().yMinLimit;
	}

	/// <summary>
	/// Called by the UI button; each call flips between orbiting this machine and normal camera
	/// use. active starts false, so the first click turns orbiting on.
	/// </summary>
	public void CameraToggle()
	{
		//if 'active' bool is false
		if (active == false)
		{
			//set the 'active' bool to true
			active = true;

			//turn on the camera orbit component
			cam.useOrbitCamera = true; 

			//set the target of the orbit to the object that is clicked. 
			Camera.GetComponent<RCCCameraOrbit>().target = Target;

			//if the object is the forklift, change the zoom and the limit on the y axis to be more towards the ground
			if(gameObject.name == "Forklift")
			{
				// The name must match exactly. The forklift gets a closer view and a raised lower
				// pitch limit.
				Camera.GetComponent<RCCCameraOrbit>().distance = 20;
				Camera.GetComponent<RCCCameraOrbit>().yMinLimit = 5;
			}

			//all the other objects look at it the same.
			else
			{
				Camera.GetComponent<RCCCameraOrbit>().distance = 45;
				Camera.GetComponent<RCCCameraOrbit>().yMinLimit = yMinLimit;
			}

			//set the sprite to the 'close button' in the array.
			CameraButton.sprite = CamImg[1];
		}

		//if 'active' bool is true;
		else if(active == true)
		{
			//set the 'active' bool to false.
			active = false;

			//turn off the camera orbit;
			cam.useOrbitCamera = false;

			//set the target of the orbit to null.
			Camera.GetComponent<RCCCameraOrbit> ().target = null;

			//set the sprite to the 'move object' in the array.
			CameraButton.sprite = CamImg[0];
		}
	}
}
