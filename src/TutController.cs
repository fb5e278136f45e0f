
/// <summary>
/// A lazily made single object whose SetTutorialBegin switches GameManager to the Tutorial state,
/// which fires the OnStateChange listeners.
/// </summary>
public class TutController
{
    protected TutController() { }
    private static TutController _instance = null;

    public static TutController Instance
    {
        get
        {
            if (_instance == null)
            {
                    _instance = new TutController();
            }
            return _instance;
        }
    }

    public void SetTutorialBegin()
    {
        GameManager.Instance.SetGameState(GameState.Tutorial);
    }
}
