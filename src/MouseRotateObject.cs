/*
 * Turns the object about its up axis while the mouse drags it, opposite to horizontal mouse
 * motion.
 */
using UnityEngine;

public class MouseRotateObject : MonoBehaviour
{
    private float rotSpeed = 50.0f;

    //Rotate Character Button with Mouse(desktop)
    void OnMouseDrag()
    {
        float rotX = Input.GetAxis("Mouse X") * rotSpeed * Mathf.Deg2Rad;

        transform.Rotate(Vector3.up, -rotX * rotSpeed * Time.deltaTime);
    }
} 
