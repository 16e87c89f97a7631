/*
 * Copies the public mass, drag, angular drag and maximum angular velocity onto every Rigidbody in
 * this object and its children.
 */
using UnityEngine;

public class Set_Ragdoll : MonoBehaviour
{

    public float drag; 
    public float maxAngularVelocity;
    public float mass = 1;
    public float angularDrag = 0.05f;
    
    void Start()
    {
        Set_Rigidbody();
    } 
    
    void Update()
    {
    }
    
    private void Set_Rigidbody()
    {
        // This runs only from Start, so later changes to the fields are not applied.
        Rigidbody[] objects_rigidbody=  GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody part in objects_rigidbody) 
        {
            part.mass = mass; 
            part.drag = drag;  
            part.angularDrag = angularDrag;  
            part.maxAngularVelocity = maxAngularVelocity;    
        }
    }
}
