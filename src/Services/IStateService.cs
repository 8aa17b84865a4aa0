/*
 * Reads the stored SwitcherState and writes it back.
 */
using FL27Switcher.Models;

namespace FL27Switcher.Services;

public interface IStateService
{
    SwitcherState Load();
    void Save(SwitcherState state);
}
