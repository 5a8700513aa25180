/*
 * Carries one chooser entry whose values are fixed at construction, since every property setter is
 * private. Compare lets a list of rules be sorted by DisplayOrder, and IsValidNow decides from the
 * local clock whether the entry is enabled. HoldResource and ResourceTags are read together by
 * LevelChooseGeneralLogic.GetResourceTagsShouldHold.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;

    public class LevelChooseRule
    {
        private LevelType levelType;
        private int textIdTitle;
        private int displayOrder;
        private int needLevel;
        private bool alwaysEnable;
        /// <summary>
        /// Holds the caller's list itself, not a copy, so later changes the caller makes to that
        /// list show through ResourceTags.
        /// </summary>
        private List<string> resourceTags;
        private bool holdResource;
        private DateTime startTime;
        private DateTime endTime;

        /// <summary>
        /// Only stores its arguments. The tag list must be non-null whenever holdResource is true,
        /// because GetResourceTagsShouldHold reads its Count. With alwaysEnable false, startTime
        /// must come before endTime for IsValidNow ever to be true.
        /// </summary>
        public LevelChooseRule(LevelType _levelType, int _textIdTitle, int _displayOrder, int _needLevel, bool _holdResource, List<string> _resourceTags, bool _alwaysEnable, DateTime _startTime, DateTime _endTime)
        {
            this.LevelType = _levelType;
            this.TitleTextId = _textIdTitle;
            this.DisplayOrder = _displayOrder;
            this.LevelRequired = _needLevel;
            this.AlwaysEnable = _alwaysEnable;
            this.StartTime = _startTime;
            this.EndTime = _endTime;
            this.HoldResource = _holdResource;
            this.ResourceTags = _resourceTags;
        }

        /// <summary>
        /// Matches Comparison&lt;LevelChooseRule&gt;, so it can be passed to List.Sort, where a
        /// negative result puts i first. Example: DisplayOrder 3 against 5 gives -2, so the rule
        /// with 3 sorts first; equal orders give 0.
        /// </summary>
        public static int Compare(LevelChooseRule i, LevelChooseRule j)
        {
            return (i.DisplayOrder - j.DisplayOrder);
        }

        public LevelType LevelType
        {
            get
            {
                return this.levelType;
            }
            private set
            {
                this.levelType = value;
            }
        }

        public int DisplayOrder
        {
            get
            {
                return this.displayOrder;
            }
            private set
            {
                this.displayOrder = value;
            }
        }

        public int LevelRequired
        {
            get
            {
                return this.needLevel;
            }
            private set
            {
                this.needLevel = value;
            }
        }

        public bool AlwaysEnable
        {
            get
            {
                return this.alwaysEnable;
            }
            private set
            {
                this.alwaysEnable = value;
            }
        }

        public int TitleTextId
        {
            get
            {
                return this.textIdTitle;
            }
            private set
            {
                this.textIdTitle = value;
            }
        }

        public List<string> ResourceTags
        {
            get
            {
                return this.resourceTags;
            }
            private set
            {
                this.resourceTags = value;
            }
        }

        public bool HoldResource
        {
            get
            {
                return this.holdResource;
            }
            private set
            {
                this.holdResource = value;
            }
        }

        public bool IsValidNow
        {
            get
            {
                // AlwaysEnable skips the clock check. Otherwise both bounds are exclusive against
                // local DateTime.Now: with StartTime 10:00 and EndTime 12:00 the rule is valid at
                // 11:00, but not at exactly 10:00 or 12:00.
                return (this.AlwaysEnable || ((DateTime.Now > this.StartTime) && (DateTime.Now < this.EndTime)));
            }
        }

        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }
            private set
            {
                this.startTime = value;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
            private set
            {
                this.endTime = value;
            }
        }
    }
}
