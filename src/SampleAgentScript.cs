using UnityEngine;
using UnityEngine.AI;

public class SampleAgentScript : MonoBehaviour
{
    public Transform target;
    NavMeshAgent agent;

    // Use this for initialization
    void Start()
    {
        // get a reference to the NavMeshAgent component
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {

        // The destination updates only while the chase flag is on. When it is cleared, the agent
        // keeps its last destination.
        if (Constants.isPoliceCar)
        {
            agent.SetDestination(target.position);

        }


    }




}
