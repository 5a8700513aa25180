/*
 * Callback type for a level button click, passing its LevelMetaDataV2.
 */
namespace QuavaVan {
    public delegate void OnClickInsideWorldInfiniteLevelButton(LevelMetaDataV2 _levelMeta);
}
