/*
 * Describes a bookmark level's style in one of three forms: a default heading id, a numeric style
 * id or a style name. _type records which form was given, and Style returns only that value,
 * boxed, so callers must check its runtime type.
 */
using Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    public class BookmarkLevel
    {
        private readonly DefaultHeadingsId _defaultHeadingsId;
        private readonly int _styleNumberId;
        private readonly BookmarkLevelType _type;
        private readonly string _styleName = string.Empty;

        public BookmarkLevel(DefaultHeadingsId defaultHeadingsId)
        {
            _type = BookmarkLevelType.Default;
            _defaultHeadingsId = defaultHeadingsId;
        }

        public BookmarkLevel(string styleName)
        {
            _type = BookmarkLevelType.String;
            _styleName = styleName;
        }

        public BookmarkLevel(int styleNumberId)
        {
            _type = BookmarkLevelType.Int;
            _styleNumberId = styleNumberId;
        }

        /// <summary>
        /// Heading id takes priority over number, and number over name. For example, (null, 3,
        /// "Title") gives the Int form and Style returns 3. (null, null, null) falls through to the
        /// String form with a null name.
        /// </summary>
        public BookmarkLevel(DefaultHeadingsId? defaultHeadingsId, int? styleNumberId, string styleName)
        {
            if (defaultHeadingsId.HasValue)
            {
                _type = BookmarkLevelType.Default;
                _defaultHeadingsId = defaultHeadingsId.Value;
                return;
            }
            if (styleNumberId.HasValue)
            {
                _type = BookmarkLevelType.Int;
                _styleNumberId = styleNumberId.Value;
                return;
            }
            _type = BookmarkLevelType.String;
            _styleName = styleName;
        }

        /// <summary>
        /// The default branch serves the String form, so any type other than Default or Int returns
        /// _styleName.
        /// </summary>
        public object Style
        {
            get
            {
                switch (_type)
                {
                    case BookmarkLevelType.Default:
                        return _defaultHeadingsId;
                    case BookmarkLevelType.Int:
                        return _styleNumberId;
                    default:
                        return _styleName;
                }
            }
        }
    }
}
