/*
 * Exposes HTTP endpoints under api/SerialNo that create, update, delete and query serial-number
 * rows attached to a document position, identified by AcKey and position number AnNo. A request's
 * InvoiceType of "O" sends the row work to the order-item serial manager. Any other value sends it
 * to the move-item serial manager, which also owns the stock-side calls (GetPackQty,
 * MoveUpdateSerialNo, SerialNoUpd) that the update and delete paths make first. The free-serial
 * manager serves stock lookups, stock tests and the daily stock refresh that some move-side
 * deletes trigger. Each action catches its exceptions, logs the action name, caller's domain,
 * username and serialized request, and answers with BadRequest, NotFound or a failed
 * StatusResponse.
 */
using Newtonsoft.Json;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.AspNetCore.Mvc;
using AutoMapper;
using System.Linq;
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using System;
using Microsoft.Extensions.Logging;
using LanreVex.WebApiDomain;

namespace LanreVex.WebApi.Controllers
{
    /// <summary>
    /// Every route below is relative to api/SerialNo; Create has no Route attribute of its own and
    /// answers at that base path.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class SerialNoController : ControllerBase
    {
        /// <summary>
        /// Serves the order side of each InvoiceType switch, and also backs the read endpoints that
        /// list a position's serial rows and the starting total in TransferFreeSerialNumbers,
        /// whatever the invoice type.
        /// </summary>
        private readonly ITHeOrderItemSerialNoManager _tHeOrderItemSerialNoManager;
        /// <summary>
        /// Serves the move side of each InvoiceType switch and, regardless of InvoiceType, the
        /// stock-side calls and pack-quantity calculation used before rows are written.
        /// </summary>
        private readonly ITHeMoveItemSerialNoManager _tHeMoveItemSerialNoManager;
        /// <summary>
        /// Free-serial and daily stock views: lookups, stock tests, automatic edition, and
        /// RefreshStockSerialNoOnDay, which some move-side delete paths call after removing rows.
        /// </summary>
        private readonly IVHeSerialNoFreeManager _vHeSerialNoFreeManager;
        /// <summary>
        /// Read only in MoveSerialNoAddSales, to fill a missing Column from the set item with a
        /// matching ident.
        /// </summary>
        private readonly ISetItemManager _setItemManager;
        private readonly ITheMoveItemManager _moveItemManager;
        private readonly ITheOrderItemManager _theOrderItemManager;

        // DI
        private readonly IMapper _mapper;
        /// <summary>
        /// Save is called once at the end of most write actions, so one request's row changes go
        /// out together. TransferFreeSerialNumbers calls it once per item, and actions that only
        /// hand off to a manager procedure, such as SerialNoUpd or SerialNoAutoEdition, do not call
        /// it.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogger<AuthenticationController> _logger;
        private readonly ISessionCache _sessionCache;

        /// <summary>
        /// Every collaborator arrives through dependency injection; the controller keeps no request
        /// state of its own, so each action works only through these managers and the current User
        /// claims.
        /// </summary>
        public SerialNoController(ITHeOrderItemSerialNoManager tHeOrderItemSerialNoManager, ITHeMoveItemSerialNoManager tHeMoveItemSerialNoManager, IVHeSerialNoFreeManager vHeSerialNoFreeManager, ISetItemManager setItemManager, ITheMoveItemManager moveItemManager, ITheOrderItemManager theOrderItemManager, IMapper mapper, IUnitOfWork unitOfWork, ILogger<AuthenticationController> logger, ISessionCache sessionCache)
        {
            _tHeOrderItemSerialNoManager = tHeOrderItemSerialNoManager;
            _tHeMoveItemSerialNoManager = tHeMoveItemSerialNoManager;
            _vHeSerialNoFreeManager = vHeSerialNoFreeManager;
            _setItemManager = setItemManager;
            _moveItemManager = moveItemManager;
            _theOrderItemManager = theOrderItemManager;
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _logger = logger;
            _sessionCache = sessionCache;
        }

        /// <summary>
        /// Creates one serial row from the posted model in the order or move table chosen by
        /// InvoiceType. The pack quantity sent by the client is replaced before mapping.
        /// </summary>
        [HttpPost]
        public ActionResult Create(OrderItemSerialNo orderItemSerial)
        {
            try
            {
                // PackQty is recomputed from the item Ident and Qty through the move manager on
                // both branches, so an order row gets the same pack figure a move row would.
                orderItemSerial.PackQty = _tHeMoveItemSerialNoManager.GetPackQty(orderItemSerial.Ident, orderItemSerial.Qty);
                // Any InvoiceType other than "O", including null or empty, goes to the move table.
                if (orderItemSerial.InvoiceType == "O")
                {
                    _tHeOrderItemSerialNoManager.Create(_mapper.Map<THeOrderItemSerialNo>(orderItemSerial));
                }
                else
                {
                    _tHeMoveItemSerialNoManager.Create(_mapper.Map<THeMoveItemSerialNo>(orderItemSerial));
                }

                // Nothing reaches Save if mapping, GetPackQty or Create throws; that exception, or
                // one from Save itself, is caught below and answered with 400 carrying the
                // exception message.
                _unitOfWork.Save();

                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.Create",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(orderItemSerial),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Assigns a batch of free serial numbers to one position. Each item becomes a new order or
        /// move serial row and is then passed through MoveUpdateSerialNo with a running total of
        /// the position's quantity.
        /// </summary>
        [HttpPost]
        [Route("transfer-free-serial-numbers")]
        public ActionResult<StatusResponse> TransferFreeSerialNumbers(TransferSerialNumber serialNumbers)
        {
            try
            {
                // qtySum starts from the quantities already recorded on the position and grows by
                // each item's Qty. The starting rows are read through the order manager whatever
                // the InvoiceType. Example: existing rows of 2 and 3 give 5; items of 1 and 4 then
                // send Quantity 6 and then 10.
                decimal qtySum = 0;
                var serials = _tHeOrderItemSerialNoManager.GetByAcKeyAndIdent(serialNumbers.AcKey, serialNumbers.AnNo).ToList();
                if (serials != null && serials.Count() > 0)
                {
                    qtySum = serials.Sum(ser => ser.AnQty);
                }
                // Items are handled one by one; an exception from one item ends the loop, while
                // earlier items have already been through Save.
                serialNumbers.Items.ForEach(serial =>
                {
                    qtySum += serial.Qty;
                    // PackQty is recomputed per item from its Ident and Qty before mapping, as in
                    // Create.
                    serial.PackQty = _tHeMoveItemSerialNoManager.GetPackQty(serial.Ident, serial.Qty);
                    // Both entities are created up front so the mapping at the MoveUpdateSerialNo
                    // step can read whichever one the branch filled; the other stays an empty
                    // instance.
                    THeOrderItemSerialNo orderItemSerialNo = new THeOrderItemSerialNo();
                    THeMoveItemSerialNo moveItemSerialNo = new THeMoveItemSerialNo();
                    if (serialNumbers.InvoiceType == "O")
                    { 
                        // Position key, number, type and Snwotype come from the batch header and
                        // overwrite whatever the mapper set from the item.
                        orderItemSerialNo = _mapper.Map<THeOrderItemSerialNo>(serial);
                        orderItemSerialNo.AcKey = serialNumbers.AcKey;
                        orderItemSerialNo.AnNo = serialNumbers.AnNo;
                        orderItemSerialNo.AcType = serialNumbers.Type;
                        orderItemSerialNo.AcSnwotype = serialNumbers.Snwotype;
                        _tHeOrderItemSerialNoManager.Create(orderItemSerialNo);
                    }
                    else
                    {
                        moveItemSerialNo = _mapper.Map<THeMoveItemSerialNo>(serial);
                        moveItemSerialNo.AcKey = serialNumbers.AcKey;
                        moveItemSerialNo.AnNo = serialNumbers.AnNo;
                        moveItemSerialNo.AcType = serialNumbers.Type;
                        moveItemSerialNo.AcSnwotype = serialNumbers.Snwotype;
                        _tHeMoveItemSerialNoManager.Create(moveItemSerialNo);
                    }

                    // Saves each new row before MoveUpdateSerialNo runs. That method looks the row
                    // up by AcKey, AnNo and serial number and calls Save again itself.
                    _unitOfWork.Save();

                    // The cast to object lets the conditional choose between the two entity types,
                    // and AutoMapper then maps from the runtime type of the row just created.
                    MoveUpdateSerialNo moveUpdateSerialNo = _mapper.Map<MoveUpdateSerialNo>(serialNumbers.InvoiceType == "O" ? (object)orderItemSerialNo : moveItemSerialNo);
                    moveUpdateSerialNo.Quantity = qtySum;
                    // QuantityOld 0 with QuantityNew equal to the item's Qty presents the item as
                    // a fresh addition. Quantity carries the running total described above, and
                    // both due dates are the item's own.
                    moveUpdateSerialNo.QuantityOld = 0;
                    moveUpdateSerialNo.QuantityNew = serial.Qty;
                    moveUpdateSerialNo.Issuer = serialNumbers.Issuer;
                    moveUpdateSerialNo.InvoiceType = serialNumbers.InvoiceType;
                    moveUpdateSerialNo.SNType = serialNumbers.SNType;
                    moveUpdateSerialNo.DateDueNew = serial.DateDue;
                    moveUpdateSerialNo.DateDue = serial.DateDue;
                    // This is a direct method call, not an HTTP request. MoveUpdateSerialNo
                    // catches its own failures, logs them and returns BadRequest, and that result
                    // is discarded here, so a failed item neither stops the loop nor changes the
                    // Ok result.
                    this.MoveUpdateSerialNo(moveUpdateSerialNo);
                });

                return StatusResponse.Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.TransferFreeSerialNumbers",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(serialNumbers),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                // Failures are reported through StatusResponse.NotOk with the exception message,
                // unlike the plain BadRequest and NotFound results of the other actions.
                return StatusResponse.NotOk($"{ex.Message}");
            }
        }

        /// <summary>
        /// Adjusts stock for one serial number and then upserts the position's serial row: a
        /// missing row is created, an existing one gets the new quantity, pack quantity and due
        /// date. TransferFreeSerialNumbers and AddMultiple also call it in-process.
        /// </summary>
        [HttpPost]
        [Route("MoveUpdateSerialNo")]
        public ActionResult MoveUpdateSerialNo(MoveUpdateSerialNo serialNo)
        {
            try
            {
                // The pack quantity is derived from QuantityNew, the position's new quantity for
                // this serial. It is stored on the request for the stock call and reused for the
                // row written below.
                var updatePackQty = _tHeMoveItemSerialNoManager.GetPackQty(serialNo.Ident, serialNo.QuantityNew);
                serialNo.PackQty = updatePackQty;
                // SNType "S" goes through SerialNoUpd; every other type, including "P", goes
                // through MoveUpdateSerialNo. Both receive the caller's id from the claims, and
                // neither result is inspected.
                if (serialNo.SNType == "S")
                {
                    var result = _tHeMoveItemSerialNoManager.SerialNoUpd(_mapper.Map<MoveUpdateSerialNo>(serialNo), UserClaimsHelper.Id(User));
                }
                else
                {
                    var result = _tHeMoveItemSerialNoManager.MoveUpdateSerialNo(_mapper.Map<MoveUpdateSerialNo>(serialNo), UserClaimsHelper.Id(User));
                }

                // The row lookup is keyed by AcKey, AnNo and the serial number, in the table
                // chosen by InvoiceType.
                if (serialNo.InvoiceType == "O")
                {
                    var serialNumbersOrder = _tHeOrderItemSerialNoManager.Get(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);

                    if (serialNumbersOrder == null)
                    {
                        // A new row takes its identifying fields from the request; a missing
                        // DateDueNew is stored as 1 January 1900 instead of null.
                        _tHeOrderItemSerialNoManager.Create(new THeOrderItemSerialNo()
                        {
                            AcKey = serialNo.AcKey,
                            AcIdent = serialNo.Ident,
                            AnNo = serialNo.AnNo,
                            AnQty = serialNo.QuantityNew,
                            AcSerialNo = serialNo.SerialNo,
                            AcType = serialNo.Type,
                            AcSnwotype = serialNo.SNWOType,
                            AcPackage = serialNo.Package,
                            AnPackQty = updatePackQty,
                            AdDateDue = serialNo.DateDueNew ?? new DateTime(1900, 1, 1)
                        });
                    }
                    else
                    {
                        // For an existing row only the keys and the new quantities are filled, and
                        // AcIdent, type and package are left unset. The stored due date goes in
                        // AdDateDue, and the requested new due date is passed separately as the
                        // last argument.
                        THeOrderItemSerialNo removeSerialNum = new THeOrderItemSerialNo()
                        {
                            AcKey = serialNumbersOrder.AcKey,
                            AnNo = serialNumbersOrder.AnNo,
                            AnQty = serialNo.QuantityNew,
                            AnPackQty = updatePackQty,
                            AcSerialNo = serialNumbersOrder.AcSerialNo,
                            AdDateDue = serialNumbersOrder.AdDateDue
                        };

                        _tHeOrderItemSerialNoManager.UpdateOrderSerialNumber(removeSerialNum, UserClaimsHelper.Id(User), serialNo.DateDueNew);
                    }
                }
                else
                {
                    // Same upsert as the order branch, against the move table and its own update
                    // call.
                    var serialNumbersMove = _tHeMoveItemSerialNoManager.Get(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);

                    if (serialNumbersMove == null)
                    {
                        _tHeMoveItemSerialNoManager.Create(new THeMoveItemSerialNo()
                        {
                            AcKey = serialNo.AcKey,
                            AcIdent = serialNo.Ident,
                            AnNo = serialNo.AnNo,
                            AnQty = serialNo.QuantityNew,
                            AcSerialNo = serialNo.SerialNo,
                            AcType = serialNo.Type,
                            AcSnwotype = serialNo.SNWOType,
                            AcPackage = serialNo.Package,
                            AnPackQty = updatePackQty,
                            AdDateDue = serialNo.DateDueNew ?? new DateTime(1900, 1, 1)
                        });
                    }
                    else
                    {
                        THeMoveItemSerialNo removeSerialNum = new THeMoveItemSerialNo()
                        {
                            AcKey = serialNumbersMove.AcKey,
                            AnNo = serialNumbersMove.AnNo,
                            AnQty = serialNo.QuantityNew,
                            AnPackQty = updatePackQty,
                            AcSerialNo = serialNumbersMove.AcSerialNo,
                            AdDateDue = serialNumbersMove.AdDateDue
                        };

                        _tHeMoveItemSerialNoManager.UpdateMoveSerialNumber(removeSerialNum, UserClaimsHelper.Id(User), serialNo.DateDueNew);
                    }
                }

                // Save runs only when the stock call and the upsert both returned. An exception
                // from any step is answered with 400 and the message.
                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.MoveUpdateSerialNo",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(serialNo),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Runs only the stock-side SerialNoUpd for one serial with the caller's id. It does not
        /// touch the serial rows or call Save, and it ignores the returned result.
        /// </summary>
        [HttpPost]
        [Route("SerialNoUpd")]
        public ActionResult SerialNoUpd(MoveUpdateSerialNo serialNo)
        {
            try
            {
                var result = _tHeMoveItemSerialNoManager.SerialNoUpd(_mapper.Map<MoveUpdateSerialNo>(serialNo), UserClaimsHelper.Id(User));
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.SerialNoUpd",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(serialNo),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [Route("MoveSerialNoAddSales")]
        public ActionResult MoveSerialNoAddSales(MoveSerialNoAddSales serialNo)
        {
            try
            {
                // When Column is empty, it is filled from the set item whose AcIdent equals Ident.
                // Single throws if no item or more than one matches, and that ends as a 400. A
                // null model skips this block and is handed to the manager as null.
                if (serialNo != null && string.IsNullOrEmpty(serialNo.Column))
                {
                    string columnName = _setItemManager.Get().Single(i => i.AcIdent == serialNo.Ident).AcColumn;
                    serialNo.Column = columnName;
                }

                // The manager receives the caller's id; no Save follows here.
                _tHeMoveItemSerialNoManager.MoveSerialNoAddSales(serialNo, UserClaimsHelper.Id(User));
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.MoveSerialNoAddSales",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(serialNo),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes daily serial stock for one item and warehouse on the given date. Errors come
        /// back as 404 with no message body.
        /// </summary>
        [HttpPost]
        [Route("RefreshStockSerialNoOnDay")]
        public ActionResult RefreshStockSerialNoOnDay(StockSerialNoOnDay data)
        {
            try
            {
                _vHeSerialNoFreeManager.RefreshStockSerialNoOnDay(data.Ident, data.Warehouse, data.Date);
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.RefreshStockSerialNoOnDay",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Removes every serial of a position. Each serial first goes through the stock-side
        /// MoveUpdateSerialNo. Its row is then zeroed for SNType "P" or deleted for any other type,
        /// and one Save at the end covers the whole loop.
        /// </summary>
        [HttpPost]
        [Route("DeleteAllForPosition")]
        public ActionResult DeleteAllForPosition(MoveUpdateSerialNo data)
        {
            try
            {
                if (data.InvoiceType == "O")
                {
                    // The list is read once before the loop, so deleting rows inside the loop does
                    // not shift the indexes being walked.
                    var orderSerials = _tHeOrderItemSerialNoManager.GetAllByAcKeyAndAnNo(data.AcKey, data.AnNo).ToList();
                    for (int i = 0; i < orderSerials.Count(); i++)
                    {
                        // Quantity is the sum over all of the position's serials, taken from the
                        // same pre-loop list, so every call gets the same total. Example: serials
                        // of 2 and 3 send Quantity 5 twice, with QuantityNew 2 and then 3.
                        // DeleteAllIssuedForPosition sends each serial's own quantity instead.
                        var result = _tHeMoveItemSerialNoManager.MoveUpdateSerialNo(new MoveUpdateSerialNo()
                        {
                            Issuer = data.Issuer,
                            Receiver = data.Receiver,
                            Ident = data.Ident,
                            SerialNo = orderSerials[i].AcSerialNo,
                            Quantity = orderSerials.Sum(s => s.AnQty),
                            QuantityNew = orderSerials[i].AnQty,
                            QuantityOld = 0
                        }, UserClaimsHelper.Id(User));

                        // For "P" the row is kept and AnQty is set to 0 on the instance returned
                        // by Get. A null from Get throws here, which ends the loop and returns
                        // 404.
                        if (data.SNType == "P")
                        {
                            THeOrderItemSerialNo orderItemSerial = _tHeOrderItemSerialNoManager.Get(data.AcKey, data.AnNo, orderSerials[i].AcSerialNo);
                            orderItemSerial.AnQty = 0;
                        }
                        else
                        {
                            _tHeOrderItemSerialNoManager.DeleteByAcKeyAndSerialNo(orderSerials[i].AcKey, orderSerials[i].AnNo, orderSerials[i].AcSerialNo);
                        }
                    }
                }
                else
                {
                    // Move-table version of the same loop, with the same total-quantity rule.
                    var moveSerials = _tHeMoveItemSerialNoManager.GetAllByAcKeyAndAnNo(data.AcKey, data.AnNo).ToList();
                    for (int i = 0; i < moveSerials.Count(); i++)
                    {
                        var result = _tHeMoveItemSerialNoManager.MoveUpdateSerialNo(new MoveUpdateSerialNo()
                        {
                            Issuer = data.Issuer,
                            Receiver = data.Receiver,
                            Ident = data.Ident,
                            SerialNo = moveSerials[i].AcSerialNo,
                            Quantity = moveSerials.Sum(s => s.AnQty),
                            QuantityNew = moveSerials[i].AnQty,
                            QuantityOld = 0
                        }, UserClaimsHelper.Id(User));

                        if (data.SNType == "P")
                        {
                            THeMoveItemSerialNo moveItemSerial = _tHeMoveItemSerialNoManager.Get(data.AcKey, data.AnNo, moveSerials[i].AcSerialNo);
                            moveItemSerial.AnQty = 0;
                        }
                        else
                        {
                            _tHeMoveItemSerialNoManager.DeleteByAcKeyAndSerialNo(moveSerials[i].AcKey, moveSerials[i].AnNo, moveSerials[i].AcSerialNo);
                        }
                    }
                }
                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.DeleteAllByAcKey",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Removes one serial from a position. The stock call runs with the posted quantities, and
        /// then the row is zeroed for SNType "P" or deleted otherwise, in the order or move table
        /// chosen by InvoiceType.
        /// </summary>
        [HttpPost]
        [Route("DeleteByAcKeyAndSerialNo")]
        public ActionResult DeleteByAcKeyAndSerialNo(MoveUpdateSerialNo serialNo)
        {
            try
            {
                // The stock update runs before the row change, whatever the SNType or InvoiceType.
                var result = _tHeMoveItemSerialNoManager.MoveUpdateSerialNo(_mapper.Map<MoveUpdateSerialNo>(serialNo), UserClaimsHelper.Id(User));
                if (serialNo.SNType == "P")
                { 
                    if (serialNo.InvoiceType == "O")
                    {
                        THeOrderItemSerialNo res = _tHeOrderItemSerialNoManager.Get(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);
                        // Zeroing instead of deleting keeps the "P" row in place. No separate
                        // update call follows, only the Save below.
                        res.AnQty = 0;
                    }
                    else
                    {
                        THeMoveItemSerialNo res = _tHeMoveItemSerialNoManager.Get(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);
                        res.AnQty = 0;
                    }
                }
                else
                {
                    if (serialNo.InvoiceType == "O")
                    {
                        _tHeOrderItemSerialNoManager.DeleteByAcKeyAndSerialNo(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);
                    }
                    else
                    {
                        _tHeMoveItemSerialNoManager.DeleteByAcKeyAndSerialNo(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);
                    }
                }

                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.DeleteByAcKeyAndSerialNo",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(serialNo),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Works like DeleteByAcKeyAndSerialNo, except that deleting a move row also refreshes the
        /// daily serial stock.
        /// </summary>
        [HttpPost]
        [Route("DeleteIssuedByAcKeyAndSerialNo")]
        public ActionResult DeleteIssuedByAcKeyAndSerialNo(MoveUpdateSerialNo data)
        {
            try
            {
                var result = _tHeMoveItemSerialNoManager.MoveUpdateSerialNo(_mapper.Map<MoveUpdateSerialNo>(data), UserClaimsHelper.Id(User));
                if (data.SNType == "P")
                {
                    if (data.InvoiceType == "O")
                    {
                        THeOrderItemSerialNo res = _tHeOrderItemSerialNoManager.Get(data.AcKey, data.AnNo, data.SerialNo);
                        res.AnQty = 0;
                    }
                    else
                    {
                        THeMoveItemSerialNo res = _tHeMoveItemSerialNoManager.Get(data.AcKey, data.AnNo, data.SerialNo);
                        res.AnQty = 0;
                    }
                }
                else
                {
                    if (data.InvoiceType == "O")
                    {
                        _tHeOrderItemSerialNoManager.DeleteByAcKeyAndSerialNo(data.AcKey, data.AnNo, data.SerialNo);
                    }
                    else
                    {
                        _tHeMoveItemSerialNoManager.DeleteByAcKeyAndSerialNo(data.AcKey, data.AnNo, data.SerialNo);
                        // The refresh uses Receiver as the warehouse and the server's current
                        // local time when Date is absent. It does not run for "P" serials or for
                        // order rows.
                        _vHeSerialNoFreeManager.RefreshStockSerialNoOnDay(data.Ident, data.Receiver, data.Date.HasValue ? data.Date.Value : DateTime.Now);
                    }
                }

                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.DeleteIssuedByAcKeyAndSerialNo",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Issued-side counterpart of DeleteAllForPosition: each serial goes through the stock call
        /// with its own quantity and due date, its row is zeroed or deleted, and the daily stock is
        /// refreshed once.
        /// </summary>
        [HttpPost]
        [Route("DeleteAllIssuedForPosition")]
        public ActionResult DeleteAllIssuedForPosition(MoveUpdateSerialNo data)
        {
            try
            {
                if (data.InvoiceType == "O")
                {
                    var orderSerials = _tHeOrderItemSerialNoManager.GetAllByAcKeyAndAnNo(data.AcKey, data.AnNo).ToList();
                    for (int i = 0; i < orderSerials.Count(); i++)
                    {
                        // Unlike DeleteAllForPosition, Quantity is this serial's own AnQty, and
                        // both due dates carry the row's stored due date. Example: serials of 2
                        // and 3 send Quantity 2 and then 3.
                        var result = _tHeMoveItemSerialNoManager.MoveUpdateSerialNo(new MoveUpdateSerialNo()
                        {
                            Issuer = data.Issuer,
                            Receiver = data.Receiver,
                            Ident = data.Ident,
                            SerialNo = orderSerials[i].AcSerialNo,
                            Quantity = orderSerials[i].AnQty,
                            QuantityNew = orderSerials[i].AnQty,
                            QuantityOld = 0,
                            DateDue = orderSerials[i].AdDateDue,
                            DateDueNew = orderSerials[i].AdDateDue
                        }, UserClaimsHelper.Id(User));

                        if (data.SNType == "P")
                        {
                            THeOrderItemSerialNo orderItemSerial = _tHeOrderItemSerialNoManager.Get(data.AcKey, data.AnNo, orderSerials[i].AcSerialNo);
                            orderItemSerial.AnQty = 0;
                        }
                        else
                        {
                            _tHeOrderItemSerialNoManager.DeleteByAcKeyAndSerialNo(orderSerials[i].AcKey, orderSerials[i].AnNo, orderSerials[i].AcSerialNo);
                        }
                    }
                }
                else
                {
                    var moveSerials = _tHeMoveItemSerialNoManager.GetAllByAcKeyAndAnNo(data.AcKey, data.AnNo).ToList();
                    for (int i = 0; i < moveSerials.Count(); i++)
                    {
                        var result = _tHeMoveItemSerialNoManager.MoveUpdateSerialNo(new MoveUpdateSerialNo()
                        {
                            Issuer = data.Issuer,
                            Receiver = data.Receiver,
                            Ident = data.Ident,
                            SerialNo = moveSerials[i].AcSerialNo,
                            Quantity = moveSerials[i].AnQty,
                            QuantityNew = moveSerials[i].AnQty,
                            QuantityOld = 0,
                            DateDue = moveSerials[i].AdDateDue,
                            DateDueNew = moveSerials[i].AdDateDue
                        }, UserClaimsHelper.Id(User));

                        if (data.SNType == "P")
                        {
                            THeMoveItemSerialNo moveItemSerial = _tHeMoveItemSerialNoManager.Get(data.AcKey, data.AnNo, moveSerials[i].AcSerialNo);
                            moveItemSerial.AnQty = 0;
                        }
                        else
                        {
                            _tHeMoveItemSerialNoManager.DeleteByAcKeyAndSerialNo(moveSerials[i].AcKey, moveSerials[i].AnNo, moveSerials[i].AcSerialNo);
                        }
                    }
                }

                // One refresh after the loop covers both InvoiceType branches. It uses Receiver as
                // the warehouse and the current time as the fallback date, and it runs before
                // Save.
                _vHeSerialNoFreeManager.RefreshStockSerialNoOnDay(data.Ident, data.Receiver, data.Date.HasValue ? data.Date.Value : DateTime.Now);

                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.DeleteAllIssuedForPosition",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(data),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// A GET that writes. It removes the position's unused serial rows through the order or
        /// move manager chosen by invoiceType, passes type through unchanged, and then saves.
        /// </summary>
        [HttpGet]
        [Route("DeleteUnusedItemSerials/{ackey}/{anNo}/{type}/{invoiceType}")]
        public ActionResult DeleteUnusedItemSerials(string acKey, int anNo, string type, string invoiceType)
        {
            try
            {
                if (invoiceType == "O")
                {
                    _tHeOrderItemSerialNoManager.DeleteUnusedOrderItemSerials(acKey, anNo, type);
                }
                else
                {
                    _tHeMoveItemSerialNoManager.DeleteUnusedMoveItemSerials(acKey, anNo, type);
                }
                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception ex)
            {
                // Only acKey is logged as the request; anNo, type and invoiceType do not appear in
                // the log entry.
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.DeleteUnusedItemSerials",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Lists the order-side serial rows of a position, identified by acKey and the position
        /// number anNo, whatever that position's invoice type.
        /// </summary>
        [HttpGet]
        [Route("GetByAcKeyAndIdent/{ackey}/{anNo}")]
        public ActionResult<List<OrderItemSerialNo>> GetByAcKeyAndIdent(string acKey, int anNo)
        {
            try
            {
                var serials = _tHeOrderItemSerialNoManager.GetByAcKeyAndIdent(acKey, anNo);
                if (serials != null)
                {
                    return _mapper.Map<List<OrderItemSerialNo>>(serials);
                }
                else
                {
                    // A null from the manager is returned as a null value, which ASP.NET Core's
                    // default output formatters send as 204 No Content.
                    return null;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.GetByAcKeyAndIdent",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Lists move-side serial rows for a whole document, keyed by AcKey alone with no position
        /// number, and maps them to the API model.
        /// </summary>
        [HttpGet]
        [Route("GetMoveSerialNumbersByAcKey/{ackey}")]
        public ActionResult<List<MoveItemSerialNumber>> GetMoveSerialNumbersByAcKey(string acKey)
        {
            try
            {
                var serials = _tHeMoveItemSerialNoManager.GetByAcKey(acKey);
                if (serials != null)
                {
                    return _mapper.Map<List<MoveItemSerialNumber>>(serials);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.GetMoveSerialNumbersByAcKey",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("GetFreeSerialNumbers")]
        public ActionResult<List<ProductSerialNoFree>> GetFreeSerialNumbers(GetFreeSerialNumbers model)
        {
            try
            {
                // Arguments go in the order ident, warehouse, search text, then
                // SearchSerialNoDueDate.
                var serials = _vHeSerialNoFreeManager.GetFreeSerialNumbers(model.Ident, model.Warehouse, model.Search, model.SearchSerialNoDueDate);
                if (serials != null)
                {
                    return _mapper.Map<List<ProductSerialNoFree>>(serials);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.GetFreeSerialNumbers",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Reuses the GetFreeSerialNumbers request model, but calls the stock view with warehouse
        /// first and ident second, and does not pass SearchSerialNoDueDate.
        /// </summary>
        [HttpPost]
        [Route("StockSerialNoOnDay")]
        public ActionResult<List<ProductSerialNoFree>> StockSerialNoOnDay(GetFreeSerialNumbers model)
        {
            try
            {
                var serials = _vHeSerialNoFreeManager.StockSerialNoOnDay(model.Warehouse, model.Ident, model.Search);
                if (serials != null)
                {
                    return _mapper.Map<List<ProductSerialNoFree>>(serials);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.StockSerialNoOnDay",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("MoveTestStock")]
        public ActionResult<MoveTestStockResult> MoveTestStock(MoveTestStockRequest model)
        {
            try
            {
                // Returns the manager's stock test for a quantity of an item in a warehouse
                // against document AcKey, unchanged and with 200; nothing is saved.
                var moveTestStockResult = _vHeSerialNoFreeManager.MoveTestStock(model.Warehouse, model.Ident, model.AcKey, model.Qty);
                return moveTestStockResult;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.MoveTestStock",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        [HttpPost]
        [Route("SerialNoAutoEdition")]
        public ActionResult<SerialNoAutoResponse> SerialNoAutoEdition(MoveUpdateSerialNo model)
        {
            try
            {
                // The whole automatic serial assignment is delegated to the free-serial manager
                // with the caller's id; this action does not call Save.
                var serialNoAutoResponse = _vHeSerialNoFreeManager.SerialNoAutoEdition(model, UserClaimsHelper.Id(User));
                return serialNoAutoResponse;
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.SerialNoAutoEdition",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(model),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        [HttpGet]
        [Route("GetInventoryStateByAcKeyAndIdent/{ackey}/{anNo}")]
        public ActionResult<List<OrderItemSerialNo>> GetInventoryStateByAcKeyAndIdent(string acKey, int anNo)
        {
            try
            {
                // Same shape as GetByAcKeyAndIdent but reads the inventory-state query; a null
                // result is sent as a null value.
                var serials = _tHeOrderItemSerialNoManager.GetInventoryStateByAcKeyAndIdent(acKey, anNo);
                if (serials != null)
                {
                    return _mapper.Map<List<OrderItemSerialNo>>(serials);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.GetInventoryStateByAcKeyAndIdent",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        [HttpGet]
        [Route("InventorySerialNoSearch/{ackey}")]
        public ActionResult InventorySerialNoSearch(string acKey)
        {
            try
            {
                // A GET that only triggers a manager procedure for the document. It returns Ok
                // with no body and does not call Save.
                _tHeMoveItemSerialNoManager.InventorySerialNoSearch(acKey);
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.InventorySerialNoSearch",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Batch form of DeleteByAcKeyAndSerialNo. Each posted serial goes through the stock call
        /// and is then zeroed or deleted by its own SNType and InvoiceType, with one Save after the
        /// loop.
        /// </summary>
        [HttpPost]
        [Route("DeleteMultiple")]
        public ActionResult DeleteMultiple(List<MoveUpdateSerialNo> serials)
        {
            try
            {
                decimal totalQty = 0;
                foreach (var serialNo in serials)
                {
                    totalQty += serialNo.Quantity;
                    var result = _tHeMoveItemSerialNoManager.MoveUpdateSerialNo(_mapper.Map<MoveUpdateSerialNo>(serialNo), UserClaimsHelper.Id(User));
                    if (serialNo.SNType == "P")
                    {
                        if (serialNo.InvoiceType == "O")
                        {
                            THeOrderItemSerialNo res = _tHeOrderItemSerialNoManager.Get(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);
                            res.AnQty = 0;
                        }
                        else
                        {
                            THeMoveItemSerialNo res = _tHeMoveItemSerialNoManager.Get(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);
                            res.AnQty = 0;
                        }
                    }
                    else
                    {
                        if (serialNo.InvoiceType == "O")
                        {
                            _tHeOrderItemSerialNoManager.DeleteByAcKeyAndSerialNo(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);
                        }
                        else
                        {
                            _tHeMoveItemSerialNoManager.DeleteByAcKeyAndSerialNo(serialNo.AcKey, serialNo.AnNo, serialNo.SerialNo);

                            // Only InvoiceType "M" triggers the stock refresh after a move row is
                            // deleted; other non-"O" types delete without refreshing. Receiver
                            // serves as the warehouse, and the current time is the fallback date.
                            if (serialNo.InvoiceType == "M")
                                _vHeSerialNoFreeManager.RefreshStockSerialNoOnDay(serialNo.Ident, serialNo.Receiver, serialNo.Date.HasValue ? serialNo.Date.Value : DateTime.Now);
                        }
                    }
                }

                // Save runs once after all serials. An exception from any serial skips it and
                // returns 404.
                _unitOfWork.Save();
                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.DeleteByAcKeyAndSerialNo",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(serials),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return NotFound();
            }
        }

        /// <summary>
        /// Adds or updates several serials by running each one through MoveUpdateSerialNo.
        /// </summary>
        [HttpPost]
        [Route("AddMultiple")]
        public ActionResult AddMultiple(List<MoveUpdateSerialNo> serials)
        {
            try
            {
                foreach (var serial in serials)
                {
                    // Each item gets its own Save inside MoveUpdateSerialNo. A failing item is
                    // logged there and turned into a BadRequest that is discarded, so the loop
                    // goes on and the endpoint still returns Ok.
                    this.MoveUpdateSerialNo(serial);
                }

                return Ok();
            }
            catch (Exception ex)
            {
                _logger.LogError(new LogModelOut()
                {
                    Action = "SerialNo.SerialNoUpd",
                    Area = (int)LogAreaType.API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = (int)LogLevel.Error,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(serials),
                    Status = (int)LogStatusType.Failed,
                    UserName = UserClaimsHelper.Username(User)
                });

                return BadRequest(ex.Message);
            }
        }
    }
}
