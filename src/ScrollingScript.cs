using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ScrollingScript : MonoBehaviour {
	public bool isLinkedToCamera = false;
	public bool isLooping = false;
	/// <summary>
	/// Kept sorted left to right, so the first entry is always the leftmost part.
	/// </summary>
	private List<Transform> backgroundPart;
	
	// Use this for initialization
	void Start () {
		// For infinite background only
		if(isLooping)
		{
			// Get all the children
			backgroundPart = new List<Transform>();
			// Only direct children are collected.
			for(int i=0; i < transform.childCount;i++)
			{
				Transform child = transform.GetChild(i);
				// Add only the visible children
				if(child.renderer != null)
				{
					// Parts without a renderer are skipped because recycling needs their bounds
					// and visibility.
					backgroundPart.Add(child);
				}
			}
			// Sort by position.
			backgroundPart =
			backgroundPart.OrderBy(
			t => t.position.x
			).ToList();
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Infinite scrolling
		if(isLooping)
		{
			// Get the first object.
			// The list is ordered from left (x position) to right.
			Transform firstChild = backgroundPart.FirstOrDefault();

            // Null when the list is empty; then nothing is recycled. At most one part moves per
            // frame.
            if (firstChild != null)
            {
                // Check if the child is already (partly) before the camera.
                // We test the position first because the IsVisibleFrom
                // method is a bit heavier to execute.
                if (firstChild.position.x < Camera.main.transform.position.x)
                {
                    // If the child is already on the left of the camera,
                    // we test if it's completely outside and needs to be
                    // recycled.
                    if (!firstChild.renderer.IsVisibleFrom(Camera.main))
                    {
                        // Get the last child position.
                        Transform lastChild = backgroundPart.LastOrDefault();

                        Vector3 lastPosition = lastChild.transform.position;
                        // Parts are placed edge to edge by width: last at x 10 and 4 units wide
                        // puts the recycled part at x 14.
                        Vector3 lastSize = (lastChild.renderer.bounds.max - lastChild.renderer.bounds.min);

                        // Set the position of the recyled one to be AFTER
                        // the last child.
                        // Note: Only work for horizontal scrolling currently.
                        firstChild.position = new Vector3(lastPosition.x + lastSize.x, firstChild.position.y, firstChild.position.z);

                        // Set the recycled child to the last position
                        // of the backgroundPart list.
                        backgroundPart.Remove(firstChild);
                        // Moving it to the end keeps the list ordered, so the next frame tests the
                        // new leftmost part.
                        backgroundPart.Add(firstChild);
                    }
                }
            }
		}
	}
}
