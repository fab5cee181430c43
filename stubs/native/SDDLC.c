/* Stands in for the store's SDDLC.dll / SDDLC64.dll: no purchase is made and nothing is activated. */
#include <stdint.h>

/* Nothing bought or activated; 0 is what the code answers itself when already licensed, 4 is "servers unreachable". */
#define NOT_PAID 1

uint32_t PurchaseFeature(void *caller, void *parent, const char *appName, int productID, int featureID, int mode)
{
    return NOT_PAID;
}

uint32_t ActivateFeatures(void *caller, void *parent, const char *appName, int productID)
{
    return NOT_PAID;
}
