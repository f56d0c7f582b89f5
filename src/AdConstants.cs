/// <summary>
/// Holds the ad state that AdManager.ChangeState prints when called.
/// </summary>
public class AdConstants
{
    public enum States { OnRewarded }

    public static States currentState;
}
