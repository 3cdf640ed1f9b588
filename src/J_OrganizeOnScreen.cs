/*
 * Places its object at a fixed viewport spot of the assigned camera, in edit mode and play mode
 * alike, and moves it only when the screen size changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class J_OrganizeOnScreen : MonoBehaviour {

    public float xPercent = 0;
    public float yPercent = 0;
    public float length = 0;

    public Camera cam;

    Transform tran;
    float scrnX;
    float scrnY;

	// Use this for initialization
    void Awake () 
    {
        tran = transform;

        scrnX = 0;
        scrnY = 0;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (cam != null)
        {
            // Zero start values differ from any real screen size, so the first Update with a
            // camera places the object. After that, edits to xPercent, yPercent or length apply
            // only on the next resize.
            if (scrnX != Screen.width || scrnY != Screen.height)
            {
                tran.position = cam.ViewportToWorldPoint(new Vector3(xPercent, yPercent, length));

                scrnX = Screen.width;
                scrnY = Screen.height;
            }

        }
	}
}
