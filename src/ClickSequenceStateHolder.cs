/// <summary>
/// Keeps a click count that moves through states 0 to 3, wrapping from 3 back to 1, so 0 comes only
/// at construction or reset.
/// </summary>
public class ClickSequenceStateHolder {
    private int stateSelected;
    // Use this for initialization
    public ClickSequenceStateHolder() {
        reset();
    }

    public void reset() {
        stateSelected = 0;
    }
    /// <summary>
    /// Each click steps forward one state, so clicks from a reset give 1, 2, 3, 1, 2.
    /// </summary>
    public void click() {
        switch (stateSelected) {
            case 0:
            case 3:
                stateSelected = 1;
                break;
            case 1:
                stateSelected = 2;
                break;
            case 2:
                stateSelected = 3;
                break;
            default:
                break;
        }
	}
    /// <summary>
    /// Steps back one state and stays at 0; reverting after a wrap from 3 to 1 gives 0.
    /// </summary>
    public void revertClick() {
        switch (stateSelected) {
            case 1:
                stateSelected = 0;
                break;
            case 2:
                stateSelected = 1;
                break;
            case 3:
                stateSelected = 2;
                break;
            default:
                break;
        }
    }
    public int getState() {
        return stateSelected;
    }
}
