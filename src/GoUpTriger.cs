/*
 * V gets in, but only while someone is inside the trigger; C gets out at any time. Each key starts
 * a one-second fade naming DoRide or DoUnRide. These set the car's isCanUse and post RideCar or
 * UnRideCar, with this trigger under "RideCar".
 */
using UnityEngine;
using System.Collections;
public class GoUpTriger : MonoBehaviour {

	public GameObject car;
	public bool havePeople = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(havePeople && Input.GetKeyDown(KeyCode.V)){
			FadeEffect.DoFade(1f,gameObject,"DoRide",0f);
			MasterAudio.PlaySound("Ride");
		}

		if(Input.GetKeyDown(KeyCode.C)){
			FadeEffect.DoFade(1f,gameObject,"DoUnRide",0f);
			MasterAudio.PlaySound("Ride");
		}
	}

	void DoUnRide(){
		Hashtable table = new Hashtable(); 
		table.Add("RideCar",this);
		car.GetComponent<VehicleController>().isCanUse = false;
		NotificationCenter.DefaultCenter.PostNotification(this,"UnRideCar",table);
	}
	
	void DoRide(){
		car.GetComponent<VehicleController>().isCanUse = true;
		Hashtable table = new Hashtable(); 
		table.Add("RideCar",this);
		NotificationCenter.DefaultCenter.PostNotification(this,"RideCar",table);
	}
	
	/// <summary>
	/// Any collider entering or leaving sets the flag, whatever it is.
	/// </summary>
	void OnTriggerEnter(Collider other)	{
		havePeople = true;
	}
	
	void OnTriggerExit(Collider other) {	
		havePeople = false;
	}
}
