/*
 * Groups tenant styling data as lists of style items and named image resources. Only TenantImages
 * creates its list in the constructor. The Styles and Images lists of TenantStyle and TenantStyles
 * start as null until they are assigned.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
  public class TenantStyle
  { 
    public IList<TenantStyleItem> Styles { get; set; }

    public IList<TenantStyleImage> Images { get; set; }
  }

  public class TenantImages
  {
    /// <summary>
    /// Starting with an empty list lets callers add images without first checking for null.
    /// </summary>
    public TenantImages()
    {
      Images = new List<TenantStyleImage>();
    }

    public IList<TenantStyleImage> Images { get; set; }
  }

  internal class TenantStyleProspectiveImages : TenantImages
  {
  }

  public class TenantStyleImage
  {
    public string ResourceKey { get; set; }

    public string Filename { get; set; }

    public byte[] Data { get; set; }
  }

  public class TenantStyles
  {
    public IList<TenantStyleItem> Styles { get; set; }
  }
}
