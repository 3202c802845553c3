/*
 * Stores a video viewer's window rectangle, 160 by 150 at (200, 200) by default, tied to a viewer
 * config id.
 */
using System;
using System.Xml.Serialization;
using YAXLib;

namespace Witness.Framework.Common.Galvaza
{
    public class VideoViewerPosition
    {
        public VideoViewerPosition(int cameraId)
            : this()
        {
            ViewerConfigId = cameraId;
        }

        private double _width;

        private double _height;

        public VideoViewerPosition()
        {
            Width = 160;
            Height = 150;
            Left = 200;
            Top = 200;
        }

        public double Left { get; set; }

        public double Top { get; set; }

        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                  // The field is written only when the value differs by more than double.Epsilon,
                  // so assigning the current value changes nothing.
                  if (Math.Abs(_width - value) > double.Epsilon)
                    {
                        _width = value;
                    }

            }
        }

        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                    if (Math.Abs(_height - value) > double.Epsilon)
                    {
                        _height = value;
                    }

            }
        }

        public int ViewerConfigId { get; set; }
    }
}
