// body, spinner and collider index the workshop's part arrays; purchased is 1 once bought.
[System.Serializable]
public class Blade
{
    public string name;
    public int body;
    public int spinner;
    public int collider;
    public int purchased;
}
