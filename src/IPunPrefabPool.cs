/*
 * A contract for making a GameObject from a prefab id, position and rotation, and for destroying
 * one.
 */
using UnityEngine;

public interface IPunPrefabPool
{
    GameObject Instantiate(string prefabId,  Vector3 position, Quaternion rotation);

    void Destroy(GameObject gameObject);
}
