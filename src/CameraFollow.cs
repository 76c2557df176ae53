/*
 * Each physics step turns the camera toward the followed object and then eases it to a point
 * offset from it.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform objectToFollow;
    public Vector3 offset;
    public float followSpeed = 10f;
    public float lookSpeed = 10f;
    public void LookAtTarget()
    {
        Quaternion lookDirection = Quaternion.LookRotation(objectToFollow.position - transform.position, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, lookDirection, lookSpeed * Time.deltaTime);
    }
    public void MoveToTarget()
    {
        // offset is read in the target's own axes (z forward, x right, y up), so the destination
        // turns with the target.
        Vector3 Targetposition = objectToFollow.position + objectToFollow.forward * offset.z + objectToFollow.right * offset.x + objectToFollow.up * offset.y;
        transform.position = Vector3.Lerp(transform.position, Targetposition, followSpeed * Time.deltaTime);
    }
    void FixedUpdate()
    {
        LookAtTarget();
        MoveToTarget();
    }

}
