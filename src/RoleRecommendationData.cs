/// <summary>
/// A recommendation id and the role ids it lists.
/// </summary>
public class RoleRecommendationData
{
    public int id;
    public int[] roleIds;
}
