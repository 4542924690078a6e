using System;
using UnityEngine;

/*
Change Water

This routine cycles through the included meshes on each key press to simulate shape changing liquids
*/

[Serializable]
public class ChangeWater : MonoBehaviour
{
    public GameObject[] waters;
    private int currentIndex;
    public void Update()
    {
        if (Input.anyKeyDown)
        {
            // Advance to the next mesh, wrapping back to the first after the last, so with three
            // meshes the index runs 1, 2, 0, 1.
            if (currentIndex < waters.Length - 1)
                currentIndex++;
            else
                currentIndex = 0;
            // Deactivate every mesh first so only the one chosen below stays visible.
            foreach (GameObject water in waters)
                water.SetActiveRecursively(false);
            waters[currentIndex].SetActiveRecursively(true);
        }
    }
}
