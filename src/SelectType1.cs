/// <summary>
/// Adds nothing to CarButtonDrag, so it behaves just as that class does.
/// </summary>
public class SelectType1 : CarButtonDrag {
}
