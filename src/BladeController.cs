using UnityEngine;

public class BladeController : MonoBehaviour
{
    // While true the fight camera shows this top close up.
    public bool closeup;
}
