using System.Collections.Generic;
using UnityEngine;

// Classe que representa um time de inimigos (PvE).
public class TeamManagerAI : TeamManager {
	List<AIEnemy> enemies;  // Lista de inimigos.

	// Spawna os inimigos do time.
	public override void SpawnTeamMembers () {
		enemies = new List<AIEnemy> ();
		// Works on a copy so the shared list is not shrunk. Points are unique within this team
		// only.
		List<SpawnPoint> tempSpawnPoints = new List<SpawnPoint> (spawnPoints);
		for (int i = 0; i < teamSize; i++) {
			int randomIndex = Random.Range (0, tempSpawnPoints.Count);
			SpawnPoint chosenSpawnPoint = tempSpawnPoints [randomIndex];
			// Spawned at the prefab's own position; placement is left to SetSpawnPoint.
			GameObject referenceTeamMember = Instantiate (characterPrefab) as GameObject;
			AIEnemy enemy = referenceTeamMember.GetComponent<AIEnemy> ();
			enemy.SetSpawnPoint (chosenSpawnPoint);
			enemy.SetTeamManager (this);
			tempSpawnPoints.Remove (chosenSpawnPoint);
			enemies.Add (enemy);
		}
	}
	// Desabilita todos os inimigos.
	public override void DisableAllTeamMembers () {
		foreach (AIEnemy enemy in enemies) {
			enemy.SetEnabled (false);
		}
	}
	// Habilita um inimigo.
	public override void EnableTeamMember (int enemy) {
		DisableAllTeamMembers ();
		// Only the chosen enemy stays enabled. The index must be below enemies.Count.
		enemies [enemy].SetEnabled (true);
	}
	// Seta o proximo inimigo.
	public override void SetNextTeamMemeber () {
		// Wraps to zero after the last enemy. For example, with 2 enemies this gives 0, 1, 0.
		nextTeamMember = nextTeamMember >= enemies.Count - 1 ? 0 : nextTeamMember + 1;
	}
	// Verifica se o time foi eliminado.
	public override bool IsEliminated () {
		return enemies.Count <= 0;
	}
}
