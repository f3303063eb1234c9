/*
 * Lets the pointer drag a physics ball. Starting a drag switches its Rigidbody2D to kinematic and
 * clears its motion. Each pointer move shifts the BaseObj anchored position by the change in world
 * pointer position. Releasing returns the body to dynamic physics.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Ball2 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler , IPointerDownHandler {
	bool isDragging = false;
	double originX = 0.0;
	double originY = 0.0;
	void Setup () {

	}

	public void OnBeginDrag (PointerEventData eventData) {

		BaseObj b = this.gameObject.GetComponent<BaseObj>();
		Util.trace("DRAG START");

		Vector3 globalMousePos;
		RectTransform rectTransform = b.trans;
		// The first pointer point becomes the origin, so the SetDraggedPosition call right after
		// this adds a zero offset.
		RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out globalMousePos);
		originX = globalMousePos.x;
		originY = globalMousePos.y;


		SetDraggedPosition (eventData);
		Rigidbody2D r2D = this.gameObject.GetComponent<Rigidbody2D>();
		r2D.bodyType = RigidbodyType2D.Kinematic;
		r2D.velocity = new Vector2 (0.0f, 0.0f);
		r2D.angularVelocity = 0.0f;
	}
	public void OnDrag (PointerEventData data){
	
		Util.trace ("DRAG MOVING");
		SetDraggedPosition (data);
	}
	private void SetDraggedPosition (PointerEventData data){
		BaseObj b = this.gameObject.GetComponent<BaseObj>();
		Vector3 globalMousePos;
		RectTransform rectTransform = b.trans;
		RectTransformUtility.ScreenPointToWorldPointInRectangle (rectTransform, data.position, data.pressEventCamera, out globalMousePos);
		// Moves by the change since the last event, then advances the origin; for example, a
		// pointer at x 12 after x 10 adds 2 to x.
		double diffX = globalMousePos.x - originX;
		double diffY = globalMousePos.y - originY;
		Util.trace ("DIFF X " + diffX);
		b.x += diffX;
		b.y += diffY;
		originX = globalMousePos.x;
		originY = globalMousePos.y;
	}
	public  void OnEndDrag(PointerEventData eventData){
		
		Util.trace ("DRAG END");
		Rigidbody2D r2D = this.gameObject.GetComponent<Rigidbody2D>();
		r2D.bodyType = RigidbodyType2D.Dynamic;
	}
	public void OnPointerDown (PointerEventData pointerEventData){
		Util.trace ("blarg");
	}
}
