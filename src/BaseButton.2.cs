using UnityEngine;
using UnityEngine.Events;
using MoreMountains.NiceVibrations;

public class BaseButton:BaseObj {
	///
	//	Vars
	///
	public string myType;
	public GameObject imgContainer;

	///
	//	Setup
	///
	public BaseButton() {
	}
}
