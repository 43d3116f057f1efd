// The start: plays the engine's part for the game's core scene. It builds the player, the camera and
// an enemy 20 units ahead, holds the Vertical axis, and steps three seconds at 50 frames a second.
using UnityEngine;
using UnityEngine.AI;

GameObject player = new GameObject("Player") { tag = "Player" };
player.AddComponent<PlayerManager>().player = player;
player.AddComponent<PlayerMovement>().controller = player.AddComponent<CharacterController>();
player.AddComponent<PlayerHealth>();
player.AddComponent<SafePlayer>();
new GameObject("SafeRespawn").AddComponent<SafeRespawn>().Player = player;

GameObject camera = new GameObject("Camera");
camera.transform.position = new Vector3(0, 3, -6);
camera.AddComponent<FollowPlayer>().target = player.transform;

GameObject enemy = new GameObject("Enemy");
enemy.transform.position = new Vector3(0, 0, 20);
enemy.AddComponent<EbnemyCrawler>();
NavMeshAgent agent = enemy.AddComponent<NavMeshAgent>();
enemy.AddComponent<Animator>();

Input.SetAxis("Vertical", 1);
for (int frame = 1; frame <= 150; frame++)
{
    Engine.Step(0.02f);
    if (frame % 50 == 0)
    {
        System.Console.WriteLine($"{frame / 50} s: player {player.transform.position}, camera {camera.transform.position}, enemy heading for {agent.destination}");
    }
}
