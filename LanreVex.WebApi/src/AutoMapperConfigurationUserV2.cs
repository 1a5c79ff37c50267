using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts.v2.UserV2;

namespace LanreVex.WebApi
{
	/// <summary>
	/// API v2 specific AutoMapper profile for user / people mappings.
	/// </summary>
	public partial class AutoMapperConfigurationUserV2 : Profile
	{
		/// <summary>
		/// AutoMapper finds this profile through its parameterless constructor, so every map must
		/// be registered from here or it never exists.
		/// </summary>
		public AutoMapperConfigurationUserV2()
		{
			// Map THeSetSubjContact -> UserListItem
			UserListItemMapping();
		}

		/// <summary>
		/// Maps <see cref="THeSetSubjContact"/> to <see cref="UserListItem"/> for the v2 API.
		/// </summary>
		private void UserListItemMapping()
		{
			// Null or empty AcUserLicence gives an empty list; otherwise empty segments are kept,
			// so "a;;b" yields three entries including "". Granules become null when the
			// navigation or its collection is null, and a granule lacking its navigation gives an
			// empty title. Contact is null when either navigation is missing.
			CreateMap<THeSetSubjContact, UserListItem>()
				.ForMember(d => d.IsActive, opt => opt.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcActive)))
				.ForMember(dest => dest.QId, opt => opt.MapFrom(src => src.AnQid))
				.ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.AnUserId))
				.ForMember(dest => dest.Username, opt => opt.MapFrom(src => src.AcUserId))
				.ForMember(d => d.Subject, opt => opt.MapFrom(s => s.AcSubject))
				.ForMember(d => d.Department, opt => opt.MapFrom(s => s.AcDept))
				// Licences: semicolon-separated string -> List<string>
				.ForMember(d => d.Licences, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.AcUserLicence) ? new List<string>() : s.AcUserLicence.Split(';', StringSplitOptions.None).ToList()))
				// Granules: extract granule titles from the navigation
				.ForMember(d => d.Granules, opt => opt.MapFrom(s =>
					s.VPaSysUsersSelectNavigation != null && s.VPaSysUsersSelectNavigation.Granules != null
						? s.VPaSysUsersSelectNavigation.Granules.Select(x => x.SetGranulesNavigation != null ? x.SetGranulesNavigation.AcTitle : string.Empty)
						: null
				))
				.ForMember(d => d.Contact, opt => opt.MapFrom(s => s.VPaSysUsersSelectNavigation != null && s.VPaSysUsersSelectNavigation.THeSetSubjContactNavigation != null ? s.VPaSysUsersSelectNavigation.THeSetSubjContactNavigation.AcContact : null));
		}
	}
}
