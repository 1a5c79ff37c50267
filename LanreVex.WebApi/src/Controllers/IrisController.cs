/*
 * Returns a help entry and its items for one help context ID, in the language asked for by the
 * query or, if none is given, the language from the user's claims. Get looks up the header and the
 * items separately, and each uses the same language filter. Each lookup falls back to the
 * configured default language on its own. If no header is found in either language, the response
 * body is null.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Linq.Expressions;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using SELTATIX.Contracts.Enums;
using Microsoft.Extensions.Options;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/v1/iris")]
public class IrisController : ControllerBase
{
    private readonly AppSettings _appSettings;
    private readonly ITPaSysIrisManager _tpaSysIrisManager;
    private readonly ITPaSysIrisItemManager _tpaSysIrisItemManager;

    public IrisController(IOptions<AppSettings> appSettings, ITPaSysIrisManager tpaSysIrisManager, ITPaSysIrisItemManager tpaSysIrisItemManager)
    {
        this._appSettings = appSettings.Value;
        this._tpaSysIrisManager = tpaSysIrisManager;
        this._tpaSysIrisItemManager = tpaSysIrisItemManager;
    }

    [HttpGet]
    public async Task<IrisModel> Get(int irisId, Localization.Code? locale)
    {
        // An explicit locale query value takes precedence over the user's claim. The converted
        // string is compared directly with AcLangId in the queries.
        var lang = Localization.CodeToString(locale ?? UserClaimsHelper.Localization(User));
        IrisModel iris = await this.GetIrisForLang(irisId, lang);
        if (iris == null)
            iris = await this.GetIrisModelForDefault(irisId);
        if (iris == null)
            return null;
        var items = await this.GetIrisItemsForLang(irisId, lang);
        // The fallback also runs when the lookup finds no rows, not only when it returns null. So
        // for a language with a header but no items, the response carries default-language items.
        if (items == null || items.Count == 0)
            items = await this.GetIrisItemsForDefault(irisId);
        // The header and the items can come from different languages. For example, a header found
        // in the requested language can be paired with items from the default language.
        iris.Items = items;
        return iris;
    }


    private async Task<IrisModel> GetIrisModelForDefault(int irisId) =>
        await this.GetIrisForLang(irisId, this._appSettings.DefaultLanguage);

    private async Task<IrisModel> GetIrisForLang(int irisId, string lang = null)
    {
        var irises = this._tpaSysIrisManager.Get().Where(x => x.AnHelpContext == irisId);
        // A null or empty language skips filtering, so the first row for the help context in any
        // language is taken.
        if (!string.IsNullOrEmpty(lang))
        {
            var langV = Localization.GetLangVariants(lang);
            // When the language has variants, a row matches on the exact code or on any variant.
            if (langV != null && langV.Length > 0)
                irises = irises.Where(x => x.AcLangId == lang || langV.Contains(x.AcLangId));
            else
                irises = irises.Where(x => x.AcLangId == lang);
        }

        // The projection is part of the database query, so only these columns are read, and only
        // the first matching row is materialised.
        IrisModel iris = await irises.Select(x => new IrisModel
        {
            Qid = x.AnQid,
            HelpContext = x.AnHelpContext,
            Caption = x.AcCaption,
            Description = x.AcDescr,
            Language = x.AcLangId
        }).FirstOrDefaultAsync();
        return iris;
    }

    private async Task<List<IrisItemModel>> GetIrisItemsForDefault(int irisId) =>
        await this.GetIrisItemsForLang(irisId, this._appSettings.DefaultLanguage);

    private async Task<List<IrisItemModel>> GetIrisItemsForLang(int irisId, string lang = null)
    {
        var items = this._tpaSysIrisItemManager.Get().Where(x => x.AnHelpContext == irisId);
        // Same language rule as the header lookup. All items from the exact language and from
        // every variant are returned together.
        if (!string.IsNullOrEmpty(lang))
        {
            var langV = Localization.GetLangVariants(lang);
            if (langV != null && langV.Length > 0)
                items = items.Where(x => x.AcLangId == lang || langV.Contains(x.AcLangId));
            else
                items = items.Where(x => x.AcLangId == lang);
        }

        var resultItems = await items.Select(x => new IrisItemModel
        {
            Qid = x.AnQid,
            AnNo = x.AnNo,
            Caption = x.AcCaption,
            Description = x.AcDescr,
            Language = x.AcLangId
        }).ToListAsync();

        return resultItems;
    }
}
