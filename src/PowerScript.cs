/*
 * Pushes the object tagged "ball" up or down when a "basketball" collider enters this trigger,
 * depending on this object's material color.
 */
using UnityEngine;

[System.Serializable]
public class PowerScript : MonoBehaviour {

	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
	public virtual void  OnTriggerEnter ( Collider obj  ){
		if(obj.gameObject.tag == "basketball")
					if(transform.renderer.material.color == Color.blue){
						
			    		// Blue pushes up; every other color gets the same force of 100 downward.
			    		GameObject.FindGameObjectWithTag("ball").rigidbody.AddForce(Vector3.up * 100);}
						else
						GameObject.FindGameObjectWithTag("ball").rigidbody.AddForce(Vector3.down * 100);
						
			    }

	public virtual void  Main (){
	}
}
