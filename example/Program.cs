// Faz o papel da engine: monta a cena, inicia a partida e mostra os times spawnados.
using System.Collections.Generic;
using UnityEngine;

// Seis pontos de spawn, dos times 0 e 1 alternados.
for (int i = 0; i < 6; i++) {
	GameObject point = new GameObject ("SpawnPoint " + i);
	point.transform.position = new Vector3 (i * 2, 0, 0);
	// i % 2 alternates the points between teams 0, 1, 0, 1, so each team gets three of the six.
	point.AddComponent<SpawnPoint> ().team = i % 2;
}
GameObject characterPrefab = new GameObject ("Character");
characterPrefab.AddComponent<CharacterManager> ();
GameManager gameManager = new GameObject ("GameManager").AddComponent<GameManager> ();
gameManager.teams = new List<TeamManager> ();
for (int team = 0; team < 2; team++) {
	TeamManager teamManager = new GameObject ("Team " + team).AddComponent<TeamManager> ();
	teamManager.team = team;
	teamManager.characterPrefab = characterPrefab;
	teamManager.gameManager = gameManager;
	gameManager.teams.Add (teamManager);
}
// Only a first argument of "random" turns on random spawn; with no arguments, the default spawn is
// kept.
gameManager.randomSpawn = args.Length > 0 && args [0] == "random";
// Start is called by hand only after the teams are wired, since it reads teams and randomSpawn.
gameManager.Start ();

foreach (CharacterManager member in (CharacterManager[]) Object.FindObjectsOfType (typeof(CharacterManager))) {
	// The prefab's own CharacterManager is also in the scene; its teamManager is never set here,
	// so it is skipped.
	if (member.teamManager != null) {
		Debug.Log ("Time " + member.teamManager.team + " em " + member.transform.position + (member.isCurrentPlayer ? " (atual)" : ""));
	}
}
foreach (TeamManager teamManager in gameManager.teams) {
	if (teamManager.IsTeamEnabled ()) {
		Debug.Log ("Turno do time " + teamManager.team);
	}
}
