using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Basic record that contains room info (type and id for room).
/// </summary>
/// <param name="RoomType">Meant to be the code for the room type.</param>
/// <param name="RoomId">Meant to be the code for the room.</param>
public record CurrentRoomInfo(
    [property: JsonPropertyName("roomType")] string RoomType,
    [property: JsonPropertyName("roomId")] string RoomId);
