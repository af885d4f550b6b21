/*
 * Follows the first child of the Blades object with a smoothed camera, which moves close in
 * closeup and pulls back as the player gets farther from the arena. Init must run first; until
 * then Update does nothing.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Vector3 offset = new Vector3(0, 30,-25);
    public Vector3 axis = Vector3.up;
    public float radius = 15;
    public float radiusSpeed = 0.5f;
    public float rotationSpeed = 80;

    private Transform player;
    private BladeController bPlayer; 
    private Transform enemy;


    public Vector3 desiredPosition;

    public void Init()
    {
        player = GameObject.Find("Blades").transform.GetChild(0);

        bPlayer = player.GetComponent<BladeController>();

        // Keeps the current direction from the player but places the camera radius units away.
        transform.position = (transform.position - player.position).normalized * radius + player.position;
    }

    void Update()
    {
        if (player != null)
        {
            desiredPosition = (transform.position - player.position).normalized * radius + player.position;

            if(bPlayer.closeup == true)
            {
                desiredPosition = player.position + offset * 0.25f;
                transform.position = Vector3.Lerp(transform.position,desiredPosition,18 *Time.deltaTime);
            }
            else
            {
                // The offset scales with the distance to the arena times 0.025, clamped to
                // 0.25..0.75; at 20 units that is 0.5, giving (0, 15, -12.5).
                desiredPosition = player.position + offset * Mathf.Clamp(Vector3.Distance(player.position, GameManager.instance._Arena.position) * 0.025f, 0.25f, 0.75f);
                transform.position = Vector3.Lerp(transform.position, desiredPosition, 2f * Time.deltaTime);
            }
        }
    }
}
