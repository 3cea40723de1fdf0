using UnityEngine;

/// <summary>
/// Holds the tree log inside the claw's trigger and attaches or releases it each frame from
/// ExcavatorControls.ClawState.
/// </summary>
public class ExcavatorCollision : MonoBehaviour {

	public GameObject TreeLog;
	ExcavatorControls excavator;

	bool clawstate;

	// Use this for initialization
	void  Start () 
	{
		excavator = gameObject.GetComponentInParent<ExcavatorControls>();
	}	

	void Update () 
	{
		if(excavator.ClawState == true)
		{
			if(TreeLog != null)
			{
				TreeLog.transform.parent = gameObject.transform;
				// Removing the Rigidbody lets the log ride on the claw's transform instead of
				// falling under physics.
				Destroy(TreeLog.GetComponent<Rigidbody>());
			}
		}

		else if(excavator.ClawState == false)
		{
			if(TreeLog != null)
			{
				TreeLog.transform.parent = null;

				// This branch runs every frame while the claw is open, so a Rigidbody is added
				// only once.
				if(!TreeLog.GetComponent<Rigidbody>())
				{
					TreeLog.gameObject.AddComponent<Rigidbody>();
					TreeLog.GetComponent<Rigidbody>().mass = 10;
				}
			}
		}
	}

	//the code in the OnTriggerEnter and OnTriggerExit functions
	//all are for the trigger collider of the claw on the excavator. 

	void OnTriggerEnter(Collider col)
	{
		//if the object in the trigger collider has the tag "Tree", then
		//set the variable TreeLog to that object.

		if(col.gameObject.CompareTag("Tree") && (TreeLog == null || excavator.ClawState == false))
		{
			// Only one log is tracked; a later one replaces it unless the claw is holding one.
			TreeLog = col.gameObject;
		}
	}

	void OnTriggerExit(Collider col)
	{

		//if the object leaving the trigger is the tracked log, then
		//clear 'TreeLog'.

		if(col.gameObject.CompareTag("Tree") && col.gameObject == TreeLog)
		{
			TreeLog = null;
		}
	}
}
