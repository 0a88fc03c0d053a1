/*
 * Exposes the current save and saves or continues it; both flags default to false.
 */
namespace MatchThree
{
    public interface IGameSaveService
    {
        GameSaveBase GameSave { get; }

        void SaveGame(bool includeLevel = false);
        void ContinueGameSave(bool newGame = false);
    }
}
