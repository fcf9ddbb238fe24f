(("10001" "USZ" "Universitaetsspital Zuerich")
 ("10002" "KSW" "Kantonsspital Winterthur"))
