/*
 * Moves the camera sideways among three slots, and turns a touch point into a raycast pick that
 * calls a matching effect on Settings. SetXY stores a screen point and raises isTouching; the next
 * Update clears the flag, casts one ray filtered by mTouchInputMask, and dispatches on the hit
 * object's exact name. SetCamOffset and SetSimulateCamOffset change camOffsetFactor. LateUpdate
 * turns that value into a target x and eases toward it every frame, keeping y and z.
 */
using System.Globalization;
using UnityEngine;

public class BeachCamera : MonoBehaviour {
	
	/// <summary>
	/// Width of the sideways swing: as camOffsetFactor goes from 0 to 1, the target x runs from
	/// -scaleFactor/2 to +scaleFactor/2.
	/// </summary>
	public float scaleFactor = 4f;
	private Vector3 newPosition;
	
	private float camOffsetFactor = 0.5f; 
	
	private bool isTouching;
	public float camSpeed = 0.1f;
	
	private Vector3 mTouchPosition;
	public LayerMask mTouchInputMask;
	
	public Settings mSettings;
	// Use this for initialization
	void Start () {
		
	}
	
    void Update() {
    	if (isTouching) {
    		 // Clearing the flag before the cast means each SetXY call yields exactly one pick,
    		 // even when the ray hits nothing.
    		 isTouching = false;
	         Ray lRay = camera.ScreenPointToRay(mTouchPosition);
	         RaycastHit lHit;
	         if (Physics.Raycast(lRay, out lHit, Mathf.Infinity, mTouchInputMask)) {
	               GameObject lPickedObject = lHit.transform.gameObject;
	               // Names are compared exactly and case-sensitively; boat2 and boat3 both lead to
	               // TouchBoat.
	               if (lPickedObject.name.Equals("House")) {
	               		mSettings.EmmitHouseSmoke();
		       	   }
	               if (lPickedObject.name.Equals("sportcar")) {
	               		mSettings.EmmitSportCarSmoke();
		       	   }
	               if (lPickedObject.name.Equals("housecar")) {
	               		mSettings.EmmitOrangeCarSmoke();
		       	   }
		           if (lPickedObject.name.Equals("Hydrant1")) {
		           		mSettings.EmmitHydrantWaterFirst();
		           }
		           if (lPickedObject.name.Equals("Hydrant2")) {
		           		mSettings.EmmitHydrantWaterSecond();
		           }
		           if (lPickedObject.name.Equals("roadbluecar")) {
		           		mSettings.TouchBlueCar();
		           }
		           if (lPickedObject.name.Equals("roadorangecar")) {
		           		mSettings.TouchRoadOrangeCar();
		           }
		           if (lPickedObject.name.Equals("boat2")) {
		           		mSettings.TouchBoat();
		           }
		           if (lPickedObject.name.Equals("boat3")) {
		           		mSettings.TouchBoat();
		           }
		           if (lPickedObject.name.Equals("Sea")) {
		           		mSettings.TouchSea();
		           }
		           if (lPickedObject.name.Equals("Mesh")) {
		           		mSettings.TouchPlane();
		           }
		           if (lPickedObject.name.Equals("phone_box")) {
		           		mSettings.TouchTelePhoneBooth();
		           }
		           if (lPickedObject.name.Equals("truck")) {
		           		mSettings.TouchTruck();
		           }
    		}
    	}
    }
    void LateUpdate ()
    {
		
    	// With scaleFactor 4, offsets 0, 0.5 and 1 give target x values of -2, 0 and 2. With
    	// camSpeed 0.1, each frame covers a tenth of the remaining gap.
    	newPosition = new Vector3(((camOffsetFactor - 0.5f) * scaleFactor), transform.position.y, transform.position.z);
        // Lerps the camera movement a little to limit jerky movements
		transform.position = Vector3.Lerp(transform.position, newPosition, camSpeed);
    }
    public void SetCamOffset (string offset) 
    {
    	// When parsing fails, TryParse writes 0, so bad text sends the camera to the left end.
    	float.TryParse(offset, NumberStyles.Float, CultureInfo.InvariantCulture, out camOffsetFactor);
	}
	public void SetXY (string xy)
	{
		string[] pt = xy.Split(new char[] { ',' });
		// Expects "x,y" and flips y, because Unity screen coordinates start at the bottom: with
		// Screen.height 800, input 100,300 becomes (100, 500). Text without a comma throws before
		// the flag is set.
		mTouchPosition = new Vector3(float.Parse(pt[0]), Screen.height - float.Parse(pt[1]), 0f);
		isTouching = true;
	}
	public void SetSimulateCamOffset (string swipe)
	{
		// RIGHT steps the offset up one slot (0 to 0.5 to 1) and LEFT steps it down. The 0.49 to
		// 0.51 band stands for the centre, and values outside 0 to 1 are left alone. The two ifs
		// are not exclusive, but the value the first one writes never matches the second.
		if (swipe == "RIGHT")
		{
			if (camOffsetFactor > 0.49f && camOffsetFactor < 0.51f)
			{
				SetCamOffset("1.0");
			}
			if (camOffsetFactor >= 0.0f && camOffsetFactor <= 0.49f)
			{
				SetCamOffset("0.5");
			}
		}	
		else if (swipe == "LEFT")
		{
			if (camOffsetFactor > 0.49f && camOffsetFactor < 0.51f)
			{
				SetCamOffset("0.0");
			}
			if (camOffsetFactor >= 0.51f && camOffsetFactor <= 1f)
			{
				SetCamOffset("0.5");
			}
			
		}	
		
	}
}
