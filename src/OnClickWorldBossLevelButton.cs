/*
 * Callback type for a world boss level click, passing a LevelMetaDataV2.
 */
namespace QuavaVan {
    public delegate void OnClickWorldBossLevelButton(LevelMetaDataV2 _levelMeta);
}
