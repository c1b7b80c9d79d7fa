/*
 * Describes a game title's cover image as a JSON record, mapping each property to a snake_case
 * key; the cover bitmap is built from the stored bytes on demand.
 */
using System;
using System.Text.Json.Serialization;
using System.Windows.Media.Imaging;

public sealed class TitleImage {
  [JsonPropertyName("id")]
  public int Id { get; set; }

  [JsonPropertyName("image_name")]
  public string ImageName { get; set; }

  [JsonPropertyName("title_id")]
  public int TitleId { get; set; }

  [JsonPropertyName("title_name")]
  public string TitleName { get; set; }

  [JsonPropertyName("image_type")]
  public int ImageType { get; set; }

  [JsonPropertyName("image_bytes")]
  public byte[] ImageBytes { get; set; }

  [JsonPropertyName("datetime_modified")]
  public DateTime DateModified { get; set; }

  /// <summary>
  /// Kept out of JSON and not cached, so every read decodes ImageBytes again through ImageService.
  /// </summary>
  [JsonIgnore]
  public BitmapSource Cover => ImageService.DecodeBitmap(ImageBytes);
}
