/*
 * Moves one foreground prop from a random start point to a random end point at z -400 while
 * spinning it, and deactivates it once it leaves the screen. Init draws the positions and speeds
 * from the public ranges, the owner calls PrivateUpdate each frame, and calling Init again reuses
 * the prop.
 */
using UnityEngine;

public class ParalaxForegroundScript : MonoBehaviour {
	private Vector3 endPos;
	public float minStartX;
	public float maxStartX;
	public float minStartY;
	public float maxStartY;
	
	public float minEndX;
	public float maxEndX;
	public float minEndY;
	public float maxEndY;
	
	public float moveSpeed;
	public float rotateSpeed;
	
	float currentMoveSpeed;
	float currentRotateSpeed;
	
	// Use this for initialization
	void Start () {
		gameObject.active = true;
		Init();
	}
	
	// Update is called once per frame
	public void PrivateUpdate () {
		// The direction is worked out again each frame from the current position, so the path
		// stays aimed at endPos.
		Vector3 delta = endPos - transform.position;
		delta.Normalize();
		
		// Rotates at the speed randomised in Init.
		transform.Rotate(Vector3.forward, currentRotateSpeed*Time.deltaTime);
		transform.Translate(delta*currentMoveSpeed*Time.deltaTime, Space.World);
		
		if(IsOffScreen()){
			Stop();
		}
	}
	
	public void Init(){
		transform.position = RandomStartPos(minStartX, maxStartX, minStartY, maxStartY);
		endPos = RandomEndPos(minEndX, maxEndX, minEndY, maxEndY);
		gameObject.active = true;
		
		currentMoveSpeed = RandomiseMoveSpeed();
		currentRotateSpeed = RandomiseRotateSpeed();
	}
	
	Vector3 RandomStartPos(float minX, float maxX, float minY, float maxY){
		float x = Random.Range(minX, maxX);
		float y = Random.Range(minY, maxY);
		
		float z = -400.0f;
		
		return new Vector3(x, y, z);
	}
	
	Vector3 RandomEndPos(float minX, float maxX, float minY, float maxY){
		float x = Random.Range(minX, maxX);
		float y = Random.Range(minY, maxY);
		
		float z = -400.0f;
		
		return new Vector3(x, y, z);
	}
	
	void Stop(){
		gameObject.active = false;
	}
	
	float RandomiseMoveSpeed(){
		return moveSpeed + Random.Range(-50.0f, 50.0f);
	}
	
	/// <summary>
	/// The speed is rotateSpeed plus or minus 100, negated on half the draws, so 200 gives 100 to
	/// 300 in either direction.
	/// </summary>
	float RandomiseRotateSpeed(){
		int direction = Random.Range(0, 2);
		if(direction == 0)
			return rotateSpeed + Random.Range(-100.0f, 100.0f);
		else
			return (rotateSpeed + Random.Range(-100.0f, 100.0f))*-1;
	}
	
	bool IsOffScreen(){
		// A negative maxEndX means the prop travels left, so it counts as off screen past the left
		// or bottom edge; otherwise past the right or bottom edge, with Screen.width/2 as the
		// edge.
		if(maxEndX < 0){
			if(transform.position.x < Screen.width/2*-1 || transform.position.y < Screen.height/2*-1){
				return true;
			}
			return false;
		}else{
			if(transform.position.x > Screen.width/2 || transform.position.y < Screen.height/2*-1){
				return true;
			}
			return false;
		}
	}
}
