/*
 * Exposes one authorized GET endpoint that returns the caller's announcements. It takes the domain
 * and id from the current user's claims, passes them to the announcement service and returns the
 * result unchanged.
 */
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using Microsoft.AspNetCore.Mvc;
using NodaTime.Calendars;

namespace LanreVex.WebApi.Controllers.v2;

/// <summary>
/// Announcements controller V2
/// </summary>
[ApiController]
[SeltatixAuthorize]
[Route("api/v2/announcements")]
public class AnnouncementsV2Controller : ControllerBase
{
	private readonly IAnnouncementV2Service _announcementService;

	/// <summary>
	/// Constructor 
	/// </summary>
	public AnnouncementsV2Controller(IAnnouncementV2Service announcementService)
	{
		this._announcementService = announcementService;
	}

	/// <summary>
	/// Get announcements
	/// <example>api/v2/announcements/1</example>
	/// </summary>
	[Route("{take}")]
	[HttpGet]
	public Announcements Get()
	{
		// Both arguments come from the current principal through the helper extensions.
		return this._announcementService.GetAnnouncements(this.User.Domain(), this.User.Id());
	}
}
