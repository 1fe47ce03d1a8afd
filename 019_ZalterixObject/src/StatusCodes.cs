/*
 * Result codes for license and seat operations: SUCCESS is 0, and each failure from
 * INVALID_NUMBER_OF_SEATS to UPDATE_LICENSE_ERROR has its own value, from 1 through 15.
 */
using System;

namespace Zalterix.Object
{
    public enum StatusCodes
    {
        SUCCESS = 0,
        INVALID_NUMBER_OF_SEATS = 1,
        INVALID_DURATION = 2,
        ACTIVE_STATUS_NOT_ACTIVE = 3,
        LICENSE_NOT_ACTIVATED = 4,
        CUSTOMER_ID_NOT_FOUND = 5,
        LICENSE_EXPIRED = 6,
        NUMBER_OF_SEATS_EXCEEDED = 7,
        MAC_ADDRESS_ALREADY_EXISTS = 8,
        MAC_ADDRESS_NOT_FOUND = 9,
        INVALID_MAC_ADDRESS = 10,
        GENERAL_FAILURE = 11,
        INVALID_LICENSE = 12,
        LICENSE_NOT_FOUND = 13,
        MAC_ADDRESS_CREATION_ERROR = 14,
        UPDATE_LICENSE_ERROR = 15
    };
}
