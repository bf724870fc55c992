using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Service.Attributes;
using Norrotix.OnSitePayments.Service.Authorization;
using Grpc.Core;

namespace Norrotix.OnSitePayments.Service.GrpcServices;

/// <summary>
/// Represents the media gRPC service implementation.
/// This class handles media related gRPC requests.
/// </summary>
[GrpcService]
[BasicAuthorization]
public class MediaService : MediaContract.MediaContractBase
{
    #region Fields/Constructors

    private readonly IMediaProvider _mediaProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="MediaService"/> class.
    /// </summary>
    /// <param name="mediaProvider">The media provider.</param>
    public MediaService(IMediaProvider mediaProvider)
    {
        _mediaProvider = mediaProvider;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Read passes the request straight to the media provider with no field validation in this
    /// service.
    /// </summary>
    public override async Task<ReadResponse> Read(ReadRequest request, ServerCallContext context)
    {
        var response = await _mediaProvider.ReadAsync(request);

        return response;
    }

    /// <summary>
    /// Cancel also forwards the request unchanged, so any checks on its fields rest with the media
    /// provider.
    /// </summary>
    public override async Task<CancelResponse> Cancel(CancelRequest request, ServerCallContext context)
    {
        var response = await _mediaProvider.CancelAsync(request);

        return response;
    }

    #endregion
}
