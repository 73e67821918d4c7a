/*
 * Collects its child transforms as path nodes and, in edit mode too, draws magenta lines between
 * consecutive nodes each frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour 
{
	public Transform[] nodes;
	// Use this for initialization
	
	public bool isCircular;
	void Start () 
	{
		Transform[] allKids = GetComponentsInChildren<Transform>();
		
		// GetComponentsInChildren puts this object's own transform at index 0, so it is skipped.
		nodes = new Transform[allKids.Length-1];
		
		for(int i = 0 ; i < nodes.Length ; ++i)
		{
			nodes[i] = allKids[i+1];
		}
	

	}
	
	
	void Update()
	{
		for(int i = 0 ; i < nodes.Length -1; ++i)
			Debug.DrawLine(nodes[i].position-Vector3.down, nodes[(i+1)%nodes.Length].position-Vector3.down,Color.magenta);
	}
	
	
}
