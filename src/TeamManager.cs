using System.Collections.Generic;
using UnityEngine;

// Classe que representa um time de jogador ou inimigo.
public class TeamManager : MonoBehaviour {
	/// <summary>
	/// Parity of this number decides which spawn points belong to the team when spawning in
	/// non-random mode.
	/// </summary>
	public int team;                        // Time desse TeamManager (par ou impar).
	public int teamSize = 3;                // Tamanho do time (size = 5 para 5 vs 5).
	public GameObject characterPrefab;      // Prefab de personagem.
	protected int nextTeamMember;           // Proximo membro do time.
	public List<SpawnPoint> spawnPoints;    // Lista de pontos de spawn.
	List<CharacterManager> teamMemebers;    // Lista de membros do time atual.
	public GameManager gameManager;         // GameManager.
	bool isTeamEnabled = false;             // Eh o time ativo?
	bool isTeamEnemy = false;               // Eh um time inimigo?
	CharacterManager currentTeamMemeber;    // CharacterManager atual.

	// Getters e Setters.
	public CharacterManager GetCurrentTeamMember () {
		return currentTeamMemeber;
	}
	public void SetTargetTeamMember (CharacterManager targetMember) {
		foreach (CharacterManager teamMemeber in teamMemebers) {
			teamMemeber.SetTargetTeamMember (targetMember);
		}
	}
	public void SetTeamEnabled (bool enabled) {
		isTeamEnabled = enabled;
	}
	public bool IsTeamEnabled () {
		return isTeamEnabled;
	}
	public void SetTeamEnemy (bool enemy) {
		isTeamEnemy = enemy;
	}
	public bool IsTeamEnemy () {
		return isTeamEnemy;
	}
	// Remove um membro do time e destroi o objeto.
	public void RemoveTeamMember (CharacterManager teamMemeber) {
        // Only the active member is disabled before removal, so control is released before its
        // object is destroyed.
        if (teamMemeber == currentTeamMemeber) {
            teamMemeber.DisablePlayer();
        }
		teamMemebers.Remove (teamMemeber);
		Destroy (teamMemeber.gameObject);
		// Runs after the removal, so a team left with no members already reads as eliminated.
		gameManager.CheckGameover ();
	}

	// Seta a lista de posicoes de spawn.
	private void SetTeamSpawnPoints (bool random) {
		if (random == true) {
			// The GameManager list is shared by reference. Points removed while spawning here are
			// gone for any other team that later spawns from it, so two teams never get the same
			// point.
			spawnPoints = gameManager.randomSpawnPoints;
		} else {
			spawnPoints = new List<SpawnPoint> ();
			// Keeps only the scene points whose team matches this one.
			SpawnPoint[] teamSpawnPoints = (SpawnPoint[]) FindObjectsOfType (typeof(SpawnPoint));
			foreach (SpawnPoint spawnPoint in teamSpawnPoints) {
				if (spawnPoint.team == team) {
					spawnPoints.Add (spawnPoint);
				}
			}
		}
	}
	// Spawna um time.
	public void SpawnTeam (bool random) {
		// Order matters: points must be chosen before spawning, and every member then starts
		// disabled with no current member.
		SetTeamSpawnPoints (random);
		SpawnTeamMembers ();
		DisableAllTeamMembers ();
	}
	// Spawna os membros do time.
	public virtual void SpawnTeamMembers () {
		teamMemebers = new List<CharacterManager> ();
		for (int i = 0; i < teamSize; i++) {
			// Each member takes a distinct point that is then removed. A teamSize larger than the
			// point count empties the list, and indexing it throws.
			int randomIndex = Random.Range (0, spawnPoints.Count);
			SpawnPoint chosenSpawnPoint = spawnPoints [randomIndex];
			GameObject referenceTeamMember = Instantiate (characterPrefab, chosenSpawnPoint.transform.position, chosenSpawnPoint.transform.rotation) as GameObject;
			CharacterManager characterManager = referenceTeamMember.GetComponent<CharacterManager> ();
			characterManager.SetSpawnPoint (chosenSpawnPoint);
			characterManager.SetTeamManager (this);
			spawnPoints.Remove (chosenSpawnPoint);
			teamMemebers.Add (characterManager);
		}
	}
	// Desabilita os membros do time.
	public virtual void DisableAllTeamMembers () {
		foreach (CharacterManager teamMemeber in teamMemebers) {
			teamMemeber.SetEnabled (false);
			teamMemeber.SetCurrentPlayer (false);
		}
		currentTeamMemeber = null;
	}
	// Habilita um membro do time.
	public virtual void EnableTeamMember (int member) {
		// Disabling everyone first leaves exactly one enabled, current member.
		DisableAllTeamMembers ();
		EnabledTeamIcons ();
		currentTeamMemeber = teamMemebers [member];
		currentTeamMemeber.SetEnabled (true);
		currentTeamMemeber.SetCurrentPlayer (true);
	}
	// Habilita o proximo membro do time.
	public virtual void EnableActiveTeamMember () {
		SetNextTeamMemeber ();
		EnableTeamMember (nextTeamMember);
	}
	// Habilita os icones dos membros do time.
	private void EnabledTeamIcons() {
		foreach (CharacterManager teamMemeber in teamMemebers) {
			teamMemeber.SetIconEnabled (true);
		}
	}
	// Seta o proximo membro do time ativo.
	public virtual void SetNextTeamMemeber () {
		// Cycles through the members and wraps to zero after the last. With 3 members this gives
		// 0, 1, 2, 0. An index left past the end by a removal also resets to 0.
		nextTeamMember = nextTeamMember >= teamMemebers.Count - 1 ? 0 : nextTeamMember + 1;
	}
	// Verifica se o time foi eliminado.
	public virtual bool IsEliminated () {
		// An empty list means the side is wiped out.
		return teamMemebers.Count <= 0;
	}
	// Forca o fim do turno.
	public void ForceEndTurn() {
		gameManager.ForceEndTurn();
	}
}
