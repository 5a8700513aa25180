/*
 * Callback type for a PVP level button, passing an int button type.
 */
namespace QuavaVan {
    public delegate void OnClickPVPLevelButton(int buttonType);
}
