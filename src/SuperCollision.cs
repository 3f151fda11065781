/*
 * Bundles one collision result: the CollisionSphere involved, its type, the object hit, contact
 * point and normal.
 */
using UnityEngine;

public struct SuperCollision
{
    public CollisionSphere collisionSphere;
    public SuperCollisionType superCollisionType;
    public GameObject gameObject;
    public Vector3 point;
    public Vector3 normal;
}
