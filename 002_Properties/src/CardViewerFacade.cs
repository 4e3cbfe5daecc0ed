namespace CardViewer
{
	class CardViewerFacade
	{
	}
}
