/*
 * Offers a public HandleClick method that only logs a message to the Unity console.
 */
using UnityEngine;

public class ButtonAction : MonoBehaviour
{
  // Use this for initialization
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {
  
  }

  public void HandleClick()
  {
                    Debug.Log("I am alive!");
  }
}
