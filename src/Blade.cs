/// <summary>
/// One blade of the workshop: its name, the indices of its parts in the workshop's part arrays, and
/// whether it is bought (1) or not (0).
/// </summary>
[System.Serializable]
public class Blade
{
    public string name;
    public int body;
    public int spinner;
    public int collider;
    public int purchased;
}
