/// <summary>
/// Adds no behaviour: Init and Start only call the base controller.
/// </summary>
public class BrokenAIController : AIController {
  public override void Init() {
    base.Init();
  }

  protected void Start() {
    base.Start();
  }
}
