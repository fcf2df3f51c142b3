using UnityEngine;

public class CameraBorders : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnDrawGizmos()
	{
		// orthographicSize is half the view height. For size 5 and aspect 16:9 the box is 10 tall
		// and about 17.8 wide.
		float width = 2*Camera.main.orthographicSize;
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireCube(transform.position, new Vector3(width*Camera.main.aspect, width, 0));
	}
}
