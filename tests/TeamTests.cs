/*
 * xUnit tests that build a scene of spawn points, a character prefab, a GameManager and teams,
 * call GameManager.Start, then inspect the spawned members by searching the scene. xUnit makes a
 * new TeamTests for each test, so the constructor runs before every test. It first empties the
 * static scene list, because every GameObject constructor adds itself to that list and objects
 * left by one test would otherwise be seen by the next. The helpers Members, Enemies and Current
 * filter the scene by team, and Current also asserts that exactly one member holds control.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Testes dos trabalhos dos times. Todos numa classe, pois dividem a cena do stand-in.
public class TeamTests {
	GameObject characterPrefab;     // Prefab com CharacterManager e AIEnemy.
	GameManager gameManager;        // GameManager da partida.
	TeamManager first;              // Primeiro time (time 0, 3 membros).

	// Monta a cena, a partir de uma cena vazia: oito pontos de spawn dos times 0 e 1 e o primeiro time.
	public TeamTests () {
		// The always-true match returns every component in the scene, and destroying its object
		// removes that object from the list; an object with several components is destroyed once
		// per component, and the later removals change nothing.
		foreach (Component component in Find<Component> (component => true)) {
			UnityEngine.Object.Destroy (component.gameObject);
		}
		// Eight points at x = 1 to 8 alternate teams 0 and 1, four per team; none sits at the
		// origin where the prefab lies, so a position match shows that a member was moved.
		for (int i = 0; i < 8; i++) {
			GameObject point = new GameObject ("SpawnPoint");
			point.transform.position = new Vector3 (i + 1, 0, 0);
			point.AddComponent<SpawnPoint> ().team = i % 2;
		}
		characterPrefab = new GameObject ("Character");
		characterPrefab.AddComponent<CharacterManager> ();
		// The prefab carries both components, so each clone has an AIEnemy as well, which Enemies
		// finds by its teamManager.
		characterPrefab.AddComponent<AIEnemy> ();
		gameManager = new GameObject ("GameManager").AddComponent<GameManager> ();
		gameManager.teams = new List<TeamManager> ();
		first = AddTeam<TeamManager> (0, 3);
	}
	// Adiciona um time a partida.
	T AddTeam<T> (int team, int size) where T : TeamManager, new () {
		T teamManager = new GameObject ("Team").AddComponent<T> ();
		teamManager.team = team;
		teamManager.teamSize = size;
		teamManager.characterPrefab = characterPrefab;
		teamManager.gameManager = gameManager;
		gameManager.teams.Add (teamManager);
		return teamManager;
	}
	/// <summary>
	/// FindObjectsOfType creates an array of the runtime type passed in, so the cast to T[] holds,
	/// for example CharacterManager[] for typeof(CharacterManager).
	/// </summary>
	static List<T> Find<T> (Predicate<T> match) where T : UnityEngine.Object {
		return new List<T> ((T[]) UnityEngine.Object.FindObjectsOfType (typeof(T))).FindAll (match);
	}
	static List<CharacterManager> Members (TeamManager team) {
		return Find<CharacterManager> (member => member.teamManager == team);
	}
	static List<AIEnemy> Enemies (TeamManager team) {
		return Find<AIEnemy> (enemy => enemy.teamManager == team);
	}
	// O unico membro habilitado do time, que eh tambem o unico atual.
	static CharacterManager Current (TeamManager team) {
		// Assert.Single with a predicate fails unless exactly one member matches, and it returns
		// that member.
		CharacterManager current = Assert.Single (Members (team), member => member.enabled);
		Assert.Same (current, Assert.Single (Members (team), member => member.isCurrentPlayer));
		Assert.Same (current, team.GetCurrentTeamMember ());
		return current;
	}

	[Fact]
	public void StartSpawnsEachTeamOnItsOwnPointsAndGivesTheFirstTeamTheTurn () {
		TeamManager second = AddTeam<TeamManager> (1, 3);
		gameManager.Start ();
		List<CharacterManager> members = Find<CharacterManager> (member => member.teamManager != null);
		// Three members per team give six distinct positions.
		Assert.Equal (6, new HashSet<Vector3> (members.ConvertAll (member => member.transform.position)).Count);
		foreach (CharacterManager member in members) {
			// Without random spawn, the test expects each member's point to belong to that
			// member's own team.
			Assert.Equal (member.teamManager.team, member.spawnPoint.team);
			Assert.Equal (member.spawnPoint.transform.position, member.transform.position);
		}
		Assert.True (first.IsTeamEnabled ());
		Assert.False (second.IsTeamEnabled ());
		Current (first);
		Assert.All (Members (first), member => Assert.True (member.isIconEnabled));
	}

	[Fact]
	public void RandomSpawnTakesDistinctPointsFromTheSharedPool () {
		AddTeam<TeamManager> (1, 3);
		gameManager.randomSpawn = true;
		gameManager.Start ();
		List<SpawnPoint> taken = Find<CharacterManager> (member => member.teamManager != null).ConvertAll (member => member.spawnPoint);
		// Eight points with six taken, all distinct, should leave 8 - 6 = 2 in the shared pool,
		// none of them among the taken points.
		Assert.Equal (6, new HashSet<SpawnPoint> (taken).Count);
		Assert.Equal (2, gameManager.randomSpawnPoints.Count);
		Assert.DoesNotContain (gameManager.randomSpawnPoints, taken.Contains);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void EnemyTeamSpawnsDisabledOnDistinctPointsAndKeepsItsList (bool singlePlayer) {
		// Each InlineData value runs the test once, with a different enemy team type.
		TeamManager enemyTeam = singlePlayer ? AddTeam<TeamManagerSP> (1, 3) : AddTeam<TeamManagerAI> (1, 3);
		gameManager.randomSpawn = true;
		gameManager.Start ();
		List<Vector3> positions = Enemies (enemyTeam).ConvertAll (enemy => enemy.transform.position);
		Assert.Equal (3, new HashSet<Vector3> (positions).Count);
		// Positions are compared by value, because what is checked is whether each enemy stands on
		// one of the team's own spawn points.
		Assert.All (positions, position => Assert.Contains (enemyTeam.spawnPoints, point => point.transform.position.Equals (position)));
		Assert.Equal (5, enemyTeam.spawnPoints.Count);
		Assert.All (Enemies (enemyTeam), enemy => Assert.False (enemy.enabled));
	}

	[Fact]
	public void EnableActiveTeamMemberPassesControlToEachMemberAndWraps () {
		AddTeam<TeamManager> (1, 3);
		gameManager.Start ();
		List<CharacterManager> order = new List<CharacterManager> ();
		// Four calls with three members should give three distinct members, and then the first one
		// again.
		for (int i = 0; i < 4; i++) {
			first.EnableActiveTeamMember ();
			order.Add (Current (first));
		}
		Assert.Equal (3, new HashSet<CharacterManager> (order.GetRange (0, 3)).Count);
		Assert.Same (order [0], order [3]);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void EnemyTeamPassesControlFromEnemyToEnemyAndWraps (bool singlePlayer) {
		TeamManager enemyTeam = singlePlayer ? AddTeam<TeamManagerSP> (1, 2) : AddTeam<TeamManagerAI> (1, 2);
		gameManager.Start ();
		List<AIEnemy> order = new List<AIEnemy> ();
		// With two enemies, three calls should give the order A, B, A.
		for (int i = 0; i < 3; i++) {
			enemyTeam.EnableActiveTeamMember ();
			order.Add (Assert.Single (Enemies (enemyTeam), enemy => enemy.enabled));
		}
		Assert.NotSame (order [0], order [1]);
		Assert.Same (order [0], order [2]);
	}

	[Fact]
	public void ForceEndTurnGivesTheTurnToTheOtherTeamAndBack () {
		TeamManager second = AddTeam<TeamManager> (1, 3);
		gameManager.Start ();
		// GameManager.ForceEndTurn steps currentTeam as (0 + 1) % 2 = 1, and the next call gives
		// (1 + 1) % 2 = 0.
		first.ForceEndTurn ();
		Assert.False (first.IsTeamEnabled ());
		Assert.All (Members (first), member => Assert.False (member.enabled || member.isCurrentPlayer));
		Assert.True (second.IsTeamEnabled ());
		Current (second);
		second.ForceEndTurn ();
		Assert.True (first.IsTeamEnabled ());
		Assert.False (second.IsTeamEnabled ());
		Current (first);
	}

	[Fact]
	public void RemovingMembersReleasesTheCurrentOneAndTheLastEndsTheMatch () {
		TeamManager second = AddTeam<TeamManager> (1, 3);
		gameManager.Start ();
		CharacterManager current = Current (first);
		// Removing a member that is not current must leave the current member in control.
		first.RemoveTeamMember (Members (first).Find (member => member != current));
		Assert.Same (current, Current (first));
		first.RemoveTeamMember (current);
		Assert.False (current.enabled || current.isCurrentPlayer);
		Assert.DoesNotContain (current, Members (first));
		Assert.True (first.IsTeamEnabled ());
		// With the last member gone, ending the turn is expected to leave neither team enabled;
		// GameManager.ForceEndTurn returns early once CheckGameover has set isGameover.
		first.RemoveTeamMember (Members (first) [0]);
		first.ForceEndTurn ();
		Assert.False (first.IsTeamEnabled () || second.IsTeamEnabled ());
	}

	[Fact]
	public void SetTargetTeamMemberGivesEveryMemberTheTarget () {
		TeamManager second = AddTeam<TeamManager> (1, 3);
		gameManager.Start ();
		CharacterManager target = Members (second) [0];
		// The target comes from the other team, and every member of the first team should point to
		// that same object.
		first.SetTargetTeamMember (target);
		Assert.All (Members (first), member => Assert.Same (target, member.targetTeamMember));
	}
}
