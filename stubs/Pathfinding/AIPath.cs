// Stand-in for the A* Pathfinding Project 3.x (AIPath, Seeker; not the real library): no path search.
// AIPath drives its object straight toward its target at its speed each frame, facing its heading; Seeker is a bare
// component. The Pathfinding namespace exists because files import it.
using UnityEngine;

public class AIPath : MonoBehaviour
{
    public Transform target;
    public float speed = 3f;
    public bool canMove = true;

    void Update()
    {
        if (!canMove || target == null) return;
        var heading = target.position - transform.position;
        heading.y = 0;
        // It turns to face where it drives, as the real AIPath rotates toward its heading.
        if (heading.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(heading);
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
    }
}

public class Seeker : MonoBehaviour
{
}

namespace Pathfinding
{
    /// <summary>Marker so that `using Pathfinding;` resolves; nothing in the game uses it.</summary>
    internal static class PathfindingNamespace { }
}
