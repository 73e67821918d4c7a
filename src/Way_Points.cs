/*
 * Moves this object along a PathWay's nodes and plays a run clip chosen by the object's name.
 * While follow is set, Update turns toward objectToMoveTowards and steps forward, then
 * checkAndChangeNextNode advances the target once the object is within 2 units of the current
 * node. setNewPath loads a path at node 0 with following off, and setCustomStartNode picks a node
 * by name and turns following on, so calling them in that order restarts movement.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour {
	public Transform objectToMoveTowards;
	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex;
	private Transform currentNodeTransform;
	public bool isCustomStart;


	private bool follow=true;
	

	/// <summary>
	/// Chooses the starting node either by matching objectToMoveTowards by name or from the
	/// inspector's currentNodeIndex.
	/// </summary>
	void start()
	{
		follow = false;

		Debug.Log("TrainWayPointFollow starts");
		
		if(isCustomStart)
		{
			setCustomStartNode(objectToMoveTowards.gameObject);
		}
		else
		{
			
			currentNodeTransform = path.nodes[currentNodeIndex].transform;
		}
		
	}


	// Update is called once per frame
	void Update () {


		//CHANGES FOR ANIMATION ANIMAL
		       //LION AND BEAR RUN ANIMATION         
		if(gameObject.name.Equals("LION") || gameObject.name.Equals("BEAR") || gameObject.name.Equals("HIPPOPOTAMUS"))
		{

			// Play runs every frame; the legacy Animation component keeps a clip that is already
			// playing running instead of rewinding it.
			gameObject.animation.Play("run");
		}

		if(gameObject.name.Equals("Deer"))
		{
			gameObject.animation.Play("RunLoop");
		}
		
		
		if(gameObject.name.Equals("ZEBRA"))
		{
			
			gameObject.animation.Play("galop");
		}

		if(gameObject.name.Equals("cheetahh"))
		{
			
			gameObject.animation.Play("Slow Run");
		}
		
		
		if(gameObject.name.Equals("panther"))
		{
			
			gameObject.animation.Play("Slow Run");
		}

		if(gameObject.name.Equals("ELEPHANT"))
		{
			
			gameObject.animation.Play("ambleTuskAttack");
		}
		
		if(gameObject.name.Equals("Wolf"))
		{
			
			gameObject.animation.Play("Run");
		}
		
		if(gameObject.name.Equals("Fox"))
		{
			
			gameObject.animation.Play("run_fast");
		}
		

				if(follow)
				{



            // rotate towards next node
            float turnStep = Mathf.Clamp01(turnSpeed * Time.deltaTime);
            // Clamp01 caps each frame's turn fraction and forward move at 1, so however large
            // speed is, the object moves at most one unit per frame, along its own forward and so
            // in an arc toward the node.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(objectToMoveTowards.position - transform.position), turnStep);
            // proceed towards it
            float moveStep = Mathf.Clamp01(speed * Time.deltaTime);
            transform.position += transform.forward * moveStep;


		checkAndChangeNextNode();
				}


	}

	void checkAndChangeNextNode()
	{
				if((transform.position- path.nodes[currentNodeIndex].transform.position).magnitude < 2)
				{
					// A non-circular path ends at its last node, and following stops there.
					if(!path.isCircular && currentNodeIndex == path.nodes.Length-1)
					{
						follow = false;
						return;
					}
					currentNodeIndex++;				
					objectToMoveTowards = path.nodes[currentNodeIndex];
				}

				// With 4 nodes, reaching node 2 sets the index to 3, and this check at once turns
				// it back to 0.
				if(path.isCircular && path.nodes.Length-1 == currentNodeIndex)
				{
					currentNodeIndex = 0;										
					objectToMoveTowards = path.nodes[currentNodeIndex];	
					currentNodeTransform = path.nodes[currentNodeIndex].transform;
				}
				

	}
	

	

	public void setNewPath(PathWay path_)
	{
						
		Debug.Log("setting New Path for"+ gameObject.name);
		path = path_;	
		currentNodeIndex = 0;
		objectToMoveTowards = path.nodes[currentNodeIndex];
		currentNodeTransform = path.nodes[currentNodeIndex].transform;
		follow = false;
	}

	public void setCustomStartNode(GameObject customStartNode)
	{

		Debug.Log("setting new path with custom node");
		for(int i= 0; i< path.nodes.Length; i++)
		{
			// If no node name matches, index and target stay as they were, but following still
			// turns on.
			if(customStartNode.name == path.nodes[i].name)
			{
				Debug.Log("---->customNodeIndex:"+i);
				currentNodeIndex = i;				
				objectToMoveTowards = path.nodes[i];
				currentNodeTransform = objectToMoveTowards.transform;
				break;
			}
			
			
			
		}
		
		follow = true;
	}
	

	
}
