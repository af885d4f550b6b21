// Stand-in for Google Play Games, a sign-in service that is not rebuilt here: BladeWorkshop imports
// the namespace and calls nothing in it.
namespace GooglePlayGames { }
