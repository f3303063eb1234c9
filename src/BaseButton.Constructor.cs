using UnityEngine;

public partial class BaseButton:BaseObj {
	///
	//	Setup
	///
	public BaseButton() {
	}
}
