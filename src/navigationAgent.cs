using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Contains methods for the navigation agent.
/// </summary>
public class navigationAgent : MonoBehaviour
{
    public Transform target;
    private NavMeshAgent agent;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Re-aimed every frame so the agent follows a moving target. target must be assigned.
        agent.SetDestination(target.position);
    }
}
