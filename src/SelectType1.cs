public class SelectType1 : PageSelect {
}
