/*
 * Holds one story figure's start points for the figure image and its text under three device
 * layouts, and picks the pair that matches a device type number. The fields are filled one by one
 * when the figure settings table is read.
 */
using UnityEngine;
namespace QuavaVan
{
    public class StoryFigureSettingItem
    {
        public int figureID;
        public string Description;
        public int FIGURE_START_X_IPHONE;
        public int FIGURE_START_Y_IPHONE;
        public int TEXT_START_X_IPHONE;
        public int TEXT_START_Y_IPHONE;
        public int FIGURE_START_X_IPHONE5;
        public int FIGURE_START_Y_IPHONE5;
        public int TEXT_START_X_IPHONE5;
        public int TEXT_START_Y_IPHONE5;
        public int FIGURE_START_X_IPAD;
        public int FIGURE_START_Y_IPAD;
        public int TEXT_START_X_IPAD;
        public int TEXT_START_Y_IPAD;
		
		public Vector2 getFoucsZoneTextStartPoint(int deviceType){
			// Type 2 selects the IPAD fields, 3 the IPHONE5 fields, and every other value,
			// including unknown ones, the IPHONE fields; the integers become float components.
			if (deviceType == 2) {
				return new Vector2(TEXT_START_X_IPAD,TEXT_START_Y_IPAD);
			} else if (deviceType == 3) {
				return new Vector2(TEXT_START_X_IPHONE5,TEXT_START_Y_IPHONE5);
			} else {
				return new Vector2(TEXT_START_X_IPHONE,TEXT_START_Y_IPHONE);
			}
		}
		
		public Vector2 getFoucsZoneFigureStartPoint(int deviceType){
			if (deviceType == 2) {
				return new Vector2(FIGURE_START_X_IPAD,FIGURE_START_Y_IPAD);
			} else if (deviceType == 3) {
				return new Vector2(FIGURE_START_X_IPHONE5,FIGURE_START_Y_IPHONE5);
			} else {
				return new Vector2(FIGURE_START_X_IPHONE,FIGURE_START_Y_IPHONE);
			}
		}
    }
}
