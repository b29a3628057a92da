/*
 * Plain data types for a map and its drawable shapes. A BrameroMap keeps its shapes as a
 * List<object>, so polygon, grid, polyline, circle, image and marker shapes can share one list.
 * Each of those shape types derives from BrameroMapShape and adds its own geometry as LatLng
 * points or corners. PlayerAndMap pairs two optional ids.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class PlayerAndMap
    {
        /// <summary>
        /// Both ids are nullable, so either may be absent.
        /// </summary>
        public Guid? PlayerId { get; set; }
        public Guid? MapId { get; set; }
    }

    public class LatLng
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }

    }

    public class BrameroMap
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid CreatorId { get; set; }
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// Elements are typed as object, so the list accepts any value, not only BrameroMapShape
        /// subclasses.
        /// </summary>
        public List<object> Shapes { get; set; }
    }

    /// <summary>
    /// Same identity fields as BrameroMap without Shapes, for listing maps without loading their
    /// content.
    /// </summary>
    public class BrameroMapBrief
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid CreatorId { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class BrameroMapShape
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Nothing in these classes ties Type to the actual subclass, so whoever builds a shape
        /// must keep the two consistent.
        /// </summary>
        public BrameroMapShapeType Type { get; set; }
        public string Name { get; set; }
        public Guid? PropsId { get; set; }
    }

    public class PolygonShape : BrameroMapShape
    {
        public string FillColor { get; set; }
        public string StrokeColor { get; set; }
        public int StrokeWeight { get; set; }
        public List<LatLng> Points { get; set; }
    }

    public class GridShape : BrameroMapShape
    {
        /// <summary>
        /// The content is stored inline as a base64 string rather than as a byte array.
        /// </summary>
        public string Base64Content { get; set; }
        public LatLng SouthWest { get; set; }
        public LatLng NorthEast { get; set; }
        public string StrokeColor { get; set; }
        public bool IsMGRS { get; set; }
        /// <summary>
        /// Cell counts along each axis; they are plain integers with no range enforced here.
        /// </summary>
        public int XCells { get; set; }
        public int YCells { get; set; }
    }

    public class PolylineShape : BrameroMapShape
    {
        public string StrokeColor { get; set; }
        public int StrokeWeight { get; set; }
        public List<LatLng> Points { get; set; }
    }

    public class CircleShape : BrameroMapShape
    {
        public string StrokeColor { get; set; }
        public int StrokeWeight { get; set; }
        public string FillColor { get; set; }
        public LatLng Center { get; set; }
        public double Radius { get; set; }
    }

    public class CustomImageShape : BrameroMapShape
    {
        public string Base64Content { get; set; }
        public LatLng SouthWest { get; set; }
        public LatLng NorthEast { get; set; }
    }

    public class MarkerShape : BrameroMapShape
    {
        public LatLng Position { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public MarkerType MarkerType { get; set; }
        public string FillColor { get; set; }
    }

}
