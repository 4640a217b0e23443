using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world; helpers build objects as a scene file would.
public abstract class GameTest
{
    protected GameTest() { Host.Reset(); }

    protected static GameObject Make(string name, float x, float y, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    protected static GameObject Player(float x, float y)
    {
        GameObject p = Make("Player", x, y, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Animator), typeof(AudioSource), typeof(SpriteRenderer), typeof(playerScript), typeof(inputScript));
        p.tag = "Player";
        p.layer = LayerMask.NameToLayer("Player");
        p.GetComponent<playerScript>().custParameters = new playerParameter();
        p.GetComponent<playerScript>().layerToDetect = 1 << LayerMask.NameToLayer("Obtacles");
        return p;
    }

    protected static GameObject Ground(float x, float y, float width)
    {
        GameObject g = Make("Ground", x, y, typeof(BoxCollider2D));
        g.GetComponent<BoxCollider2D>().size = new Vector2(width, 1);
        g.layer = LayerMask.NameToLayer("Obtacles");
        return g;
    }

    // A private [SerializeField] as a scene file sets it.
    protected static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
