/// <summary>
/// Holds a role's id and name; cloneVo copies them into a new object.
/// </summary>
public class Vo_Role
{
    public string id;
    public string name;
    public Vo_Role cloneVo()
    {
        Vo_Role c = new Vo_Role();
        c = DevTools.copy(this, c);
        return c;
    }
}
