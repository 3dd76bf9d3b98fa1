/// <summary>
/// Three authentication modes, Auth, AuthOnce and AuthOnceWss, valued 0 to 2 by default.
/// </summary>
public enum AuthModeOption
{
    Auth,
    AuthOnce,
    AuthOnceWss
}
