using UnityEngine;

[RequireComponent(typeof(UnityEngine.NavMeshAgent))]
public class NavMeshFollow : MonoBehaviour
{
	GameObject m_Player;      
	void Start()
	{
		m_Player = GameObject.FindWithTag("Player");
	}
	void Update()
	{
		// A destroyed player compares equal to null in Unity, so the tag search repeats each frame
		// until a respawned player appears.
		if (m_Player == null) {			//verifica se o jogador morreu, se sim vai procurar onde ele vai renascer
			m_Player = GameObject.FindWithTag("Player");
		}
		// Steering only happens while the agent is enabled.
		if (m_Player != null && this.GetComponent<UnityEngine.NavMeshAgent>().enabled) {			//Player renascido, e navmesh InRange (proximidade do player), entao NavMeshEnemy procura player...
			this.GetComponent<UnityEngine.NavMeshAgent>().SetDestination(m_Player.transform.position);
		}
	}
}
