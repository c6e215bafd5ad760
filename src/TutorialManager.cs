public class TutorialManager : SingletonBehaviour<TutorialManager>
{
    public TutorialStep currentStep;
}

public enum TutorialStep
{
    InProgress,
    Finished
}
