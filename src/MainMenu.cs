using UnityEngine;

public class MainMenu : MonoBehaviour
{
    // One spirit a collider, in the order of BladeWorkshop.mCollider.
    public Transform[] spiritList;
}
