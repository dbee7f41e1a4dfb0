/*
 * A plain pair of float coordinates, which is copied on assignment because it is a struct.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

struct PosFraccs
{
    public float x;
    public float y;
}
