/// <summary>
/// Wait-popup types (UIEHPopupWaitLoading): 2 waits for a server reply.
/// </summary>
public enum EWaitLoadingParentType
{
	ePWLT_Search = 2,
}
