(def-version R_2025)
(base-version R_2025)
(lg "REH")
(lg "RNEU" (diag "I63"))
